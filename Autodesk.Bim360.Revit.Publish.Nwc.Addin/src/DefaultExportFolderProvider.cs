/*
 * Picks the folder to offer for export. It first tries the folder holding the current document's
 * local file, then the user's Documents folder, and finally the process working directory. The
 * document is read through the accessor on every call, so the answer follows whichever document is
 * current when asked.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class DefaultExportFolderProvider : IDefaultExportFolderProvider
    {
        private readonly IRevitCurrentDocumentAccessor _accessor;

        public DefaultExportFolderProvider(IRevitCurrentDocumentAccessor accessor)
        {
            accessor.IsNotNull(nameof(accessor));

            _accessor = accessor;
        }

        public string GetDefaultExportFolder()
        {
            var pathName = _accessor.CurrentDbDocument.PathName;
            // Cloud models skip the local-path branch, and so does a document with an empty path
            // name.
            if (!_accessor.CurrentDbDocument.IsModelInCloud && !string.IsNullOrEmpty(pathName))
            {
                var directory = Path.GetDirectoryName(pathName);
                // Path.GetDirectoryName can give null or empty for a path with no directory part,
                // and that case falls through to the Documents folder.
                if (!string.IsNullOrEmpty(directory))
                {
                    return directory;
                }
            }

            var myDocs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            if (!string.IsNullOrEmpty(myDocs))
            {
                return myDocs;
            }

            return Directory.GetCurrentDirectory();
        }
    }
}
