using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Represents data for an export selector's model.
/// </summary>
public interface IExportSelectorResultVm : IModalWindowResultVm
{
    /// <summary>
    /// Gets the export instructions from the dialog.
    /// </summary>
    IExportInstructions GetExportInstructionsOnSuccess();
}
