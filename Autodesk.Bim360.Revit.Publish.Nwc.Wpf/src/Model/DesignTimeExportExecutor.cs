/*
 * Export executor that does no exporting: Export just blocks the calling thread for two seconds.
 * Both names passed in are checked for null or whitespace and then exposed unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

[ExcludeFromCodeCoverage]
public class DesignTimeExportExecutor : IExportExecutor
{
    public DesignTimeExportExecutor(string inputViewName, string targetFilename)
    {
        Check.IsNotNullOrWhitespace(inputViewName, "inputViewName");
        Check.IsNotNullOrWhitespace(targetFilename, "targetFilename");
        InputViewName = inputViewName;
        TargetFilename = targetFilename;
    }

    public void Export()
    {
        // Blocks whichever thread calls it, so a caller running it on the UI thread freezes that
        // thread for the full two seconds.
        Thread.Sleep(TimeSpan.FromSeconds(2));
    }

    /// <inheritdoc />
    public string TargetFilename { get; }

    /// <inheritdoc />
    public string InputViewName { get; }
}
