using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Interface for a factory to produce export progress view models.
/// </summary>
public interface IExportProgressVmFactory
{
    /// <summary>
    /// Creates a default view model.
    /// </summary>
    IExportProgressResultVm CreateVm(IExportInstructions instructions);
}
