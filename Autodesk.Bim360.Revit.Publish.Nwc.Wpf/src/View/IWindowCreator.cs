namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Window creator.
/// </summary>
public interface IWindowCreator
{
    /// <summary>
    /// Creates a new WPF window.
    /// </summary>
    /// <param name="content">Content as provided, such as a usercontrol/view.</param>
    /// <returns>Instance of window. Owner will be set already internally.</returns>
    IWpfWindow CreateWindow(object content);
}
