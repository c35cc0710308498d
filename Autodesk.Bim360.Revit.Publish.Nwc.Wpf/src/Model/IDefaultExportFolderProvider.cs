namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Provides an interface for folder provider.
/// </summary>
public interface IDefaultExportFolderProvider
{
    /// <summary>
    /// Gets the suggested folder path for the default folder.
    /// </summary>
    string GetDefaultExportFolder();
}
