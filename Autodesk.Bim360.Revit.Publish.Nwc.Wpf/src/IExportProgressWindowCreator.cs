using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf;

/// <summary>
/// Interface for interactions that are able to pop up the export progress dialog.
/// </summary>
public interface IExportProgressWindowCreator
{
    /// <summary>
    /// Shows the export progress window.
    /// </summary>
    /// <param name="source">Source <see cref="IWpfDependencyObject"/> to use.</param>
    /// <param name="instructions">Pre-parsed export instructions to use for the dialog.</param>
    /// <returns>True if dialog closed successfully; otherwise false if something went wrong.</returns>
    bool ShowWindow(IWpfDependencyObject source, IExportInstructions instructions);
}
