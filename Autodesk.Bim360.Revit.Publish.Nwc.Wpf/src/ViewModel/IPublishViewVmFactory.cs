using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Interface for a factory to produce publish view view models.
/// </summary>
public interface IPublishViewVmFactory
{
    /// <summary>
    /// Creates a new publish view view model given a serializable set data.
    /// </summary>
    IPublishViewVm Create(IPublishView view);
}
