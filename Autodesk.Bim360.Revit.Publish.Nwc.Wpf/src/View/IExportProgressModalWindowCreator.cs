namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Creates the export progress's modal window.
/// </summary>
public interface IExportProgressModalWindowCreator : IWindowCreator
{
}
