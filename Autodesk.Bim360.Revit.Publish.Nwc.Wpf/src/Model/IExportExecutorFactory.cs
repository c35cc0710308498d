using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Export executor factory that can construct exporters.
/// </summary>
public interface IExportExecutorFactory
{
    /// <summary>
    /// Gets a collection of exporters to iterate over from a provided instruction set.
    /// </summary>
    IReadOnlyList<IExportExecutor> GetExporters(IExportInstructions instructions);
}
