using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <summary>
    /// Local proxy for communicating with the file system
    /// </summary>
    public interface IFileSystemInteractions
    {
        /// <summary>
        /// Determine if the requested folder exists
        /// </summary>
        /// <param name="path">The path of the folder to look at</param>
        /// <returns>TRUE if the folder exists or FALSE otherwise</returns>
        bool FolderExists(string path);
    }

    /// <inheritdoc />
    [ExcludeFromCodeCoverage]
    public class FileSystemInteractions : IFileSystemInteractions
    {
        /// <inheritdoc />
        public bool FolderExists(string path)
        {
            // Returns false for a null, empty or malformed path rather than throwing.
            return Directory.Exists(path);
        }
    }

    /// <inheritdoc />
    [ExcludeFromCodeCoverage]
    internal class DesignTimeFileSystemInteractions : IFileSystemInteractions
    {
        /// <inheritdoc />
        public bool FolderExists(string path)
        {
            // Always TRUE so we see it in the folder selector
            return true;
        }
    }
}
