namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Represents an interaction with the help system.
/// </summary>
public interface IHelpLauncher
{
    /// <summary>
    /// Launches the target help site.
    /// </summary>
    void Launch(string helpContextId);
}
