using Autodesk.Revit.UI;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// Creates the add-in's ribbon entries.
    /// </summary>
    public interface IRevitRibbonCreator
    {
        void CreateRibbon(UIControlledApplication application);
    }
}
