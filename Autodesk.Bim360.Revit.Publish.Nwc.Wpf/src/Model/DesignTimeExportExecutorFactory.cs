/*
 * Ignores the instructions and returns a new one-element list on each call, holding an executor
 * for view "view1" into file "file1".
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

[ExcludeFromCodeCoverage]
public class DesignTimeExportExecutorFactory : IExportExecutorFactory
{
    public IReadOnlyList<IExportExecutor> GetExporters(IExportInstructions instructions)
    {
        return new List<IExportExecutor>
        {
            new DesignTimeExportExecutor("view1", "file1")
        };
    }
}
