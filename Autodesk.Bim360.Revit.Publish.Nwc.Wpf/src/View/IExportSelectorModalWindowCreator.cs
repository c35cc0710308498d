namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Creates the export selector's modal window.
/// </summary>
public interface IExportSelectorModalWindowCreator : IWindowCreator
{
}
