using System.Windows;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Interface for handling window owner related calls.
/// </summary>
public interface IWindowOwnerProvider
{
    /// <summary>
    /// Sets window owner for the target window.
    /// </summary>
    void SetWindowOwner(Window target, DependencyObject source);

    /// <summary>
    /// Gets an invisible window handle to use for overriding an owner window for a target
    /// to enforce window parenting behavior.
    /// </summary>
    nint GetWindowOwnerHandle(DependencyObject source);
}
