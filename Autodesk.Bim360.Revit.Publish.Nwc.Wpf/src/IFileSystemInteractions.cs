namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf;

/// <summary>
/// Represents an interaction with the filesystem.
/// </summary>
public interface IFileSystemInteractions
{
    /// <summary>
    /// Tries to check if folder exists.
    /// </summary>
    bool FolderExists(string path);
}
