using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Interface for something that can show the folder selector window,
/// done mostly for test purposes so that we don't actually show any dialogs.
/// </summary>
public interface IFolderSelectorWindow
{
    /// <summary>
    /// Shows the window modally, blocking the application, for a folder selector.
    /// </summary>
    /// <param name="ownerProvider">Owner provider to use for window positioning.</param>
    /// <param name="source">Source to use</param>
    /// <param name="view">View settings to use.</param>
    /// <param name="viewModel">View model to use.</param>
    void ShowModal(
        IWindowOwnerProvider ownerProvider,
        IWpfDependencyObject source,
        IFolderSelectorViewSettings view,
        IFolderSelectorVm viewModel);
}
