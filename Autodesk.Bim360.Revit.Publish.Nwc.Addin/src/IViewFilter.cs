using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// Maps the host's view types to the publish model's.
    /// </summary>
    public interface IViewFilter
    {
        ViewType ConvertViewType(Autodesk.Revit.DB.ViewType type);

        bool FilterViewType(Autodesk.Revit.DB.ViewType type);
    }
}
