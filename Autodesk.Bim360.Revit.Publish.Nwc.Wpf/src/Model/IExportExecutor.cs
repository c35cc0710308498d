namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Export executor operation that is able to perform exporting on a background thread
/// at the time of the call, considered as unit of work for a potential progress monitor.
/// </summary>
public interface IExportExecutor
{
    /// <summary>
    /// Exports the document targeted.
    /// </summary>
    void Export();

    /// <summary>
    /// Gets the target view name to export in string format.
    /// </summary>
    string InputViewName
    {
        get;
    }

    /// <summary>
    /// Gets the target filename, without any extension.
    /// </summary>
    string TargetFilename
    {
        get;
    }
}
