namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Represents the result side of the export progress window's view model.
/// </summary>
public interface IExportProgressResultVm : IModalWindowResultVm
{
}
