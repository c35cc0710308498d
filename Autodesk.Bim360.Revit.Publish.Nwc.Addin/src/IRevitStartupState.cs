namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// What the host offers at start-up.
    /// </summary>
    public interface IRevitStartupState
    {
        bool IsNavisworksExporterInstalled { get; }
    }
}
