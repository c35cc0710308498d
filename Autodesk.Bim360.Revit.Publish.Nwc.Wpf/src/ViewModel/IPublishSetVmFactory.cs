using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Interface for a factory to produce publish set view models.
/// </summary>
public interface IPublishSetVmFactory
{
    /// <summary>
    /// Creates a new publish set view model given a serializable set data.
    /// </summary>
    IPublishSetVm Create(IPublishSet set);
}
