/*
 * Returns a fixed folder path, C:\temp, as the default export folder.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

[ExcludeFromCodeCoverage]
internal class DesignTimeDefaultExportFolderProvider : IDefaultExportFolderProvider
{
    public string GetDefaultExportFolder()
    {
        return @"C:\temp";
    }
}
