using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// A publish view over a view of the host.
    /// </summary>
    public interface IRevitPublishView : IPublishView
    {
        View RevitView { get; }
    }
}
