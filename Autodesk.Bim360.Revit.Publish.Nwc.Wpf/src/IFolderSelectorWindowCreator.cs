using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf;

/// <summary>
/// Interface for interactions that are able to pop up the folder selection dialog.
/// </summary>
public interface IFolderSelectorWindowCreator
{
    /// <summary>
    /// Shows the folder selector window.
    /// </summary>
    /// <param name="source">Source <see cref="IWpfDependencyObject"/> to use.</param>
    /// <param name="settings">View-level settings to display.</param>
    /// <returns>Picked folder path on success; otherwise null if something went wrong or dialog was cancelled.</returns>
    string? ShowWindow(IWpfDependencyObject source, IFolderSelectorViewSettings settings);
}
