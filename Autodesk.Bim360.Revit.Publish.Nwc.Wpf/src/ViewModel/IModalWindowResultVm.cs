namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Interface for representing any view model that's reactive and bridges
/// a modal window for dialog results.
/// </summary>
public interface IModalWindowResultVm
{
    /// <summary>
    /// Gets whether a DialogResult was set (implies modal dialog, or bridging event handler calls ShowDialog)
    /// </summary>
    bool? DialogResult
    {
        get;
        set;
    }
}
