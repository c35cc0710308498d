using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// A publish set over a view set of the host.
    /// </summary>
    public interface IRevitPublishSet : IPublishSet
    {
        ViewSheetSet RevitViewSet { get; }
    }
}
