using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf;

/// <summary>
/// Interface for interactions that are able to pop up the exporter selector dialog.
/// </summary>
public interface IExportSelectorWindowCreator
{
    /// <summary>
    /// Shows the export selector window.
    /// </summary>
    /// <param name="source">Source <see cref="IWpfDependencyObject"/> to use.</param>
    /// <returns>Instructions on success; otherwise null if something went wrong or dialog was cancelled.</returns>
    IExportInstructions? ShowWindow(IWpfDependencyObject source);
}
