using Autodesk.Revit.UI;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// The host's data for one command run.
    /// </summary>
    public interface IRevitCurrentCommandData
    {
        ExternalCommandData Current { get; }
    }
}
