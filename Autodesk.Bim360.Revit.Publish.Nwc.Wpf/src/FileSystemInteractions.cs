using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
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
