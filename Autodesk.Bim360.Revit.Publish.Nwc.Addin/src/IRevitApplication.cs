using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Autodesk.Revit.UI;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// This add-in's application, as the host has loaded it.
    /// </summary>
    public interface IRevitApplication
    {
        /// <summary>
        /// Creates the command T for one run of the host command, with the run's command data current.
        /// </summary>
        IScopedObject<T> CreateCommand<T>(ExternalCommandData commandData) where T : IRevitCommand;
    }
}
