namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// WPF Window wrapper.
/// </summary>
public interface IWpfWindow
{
    /// <summary>
    /// Shows the window.
    /// </summary>
    /// <param name="provider">Owner provider.</param>
    /// <param name="source">Source <see cref="IWpfDependencyObject"/> to use as positioning reference.</param>
    void Show(IWindowOwnerProvider provider, IWpfDependencyObject source);

    /// <summary>
    /// Shows the window modally.
    /// </summary>
    /// <param name="provider">Owner provider.</param>
    /// <param name="source">Source <see cref="IWpfDependencyObject"/> to use as positioning reference, or
    /// null if source is expected to be null (e.g. no usable or visible window context).</param>
    /// <returns>Whether the user accepted the dialog or not.</returns>
    bool? ShowModal(IWindowOwnerProvider provider, IWpfDependencyObject? source);
}
