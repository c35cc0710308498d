namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf;

/// <summary>
/// Result of running the Revit command for NWC transfer.
/// </summary>
/// <remarks>
/// Enum value matches integer kind for failed/succeeded/cancelled outcomes.
/// </remarks>
public enum RevitCommandResult
{
    /// <summary>
    /// Command failed to perform operation, refer to external command error string.
    /// </summary>
    Failed = -1,
        
    /// <summary>
    /// Command succeeded and journal file has valid information for a subsequent run.
    /// </summary>
    Succeeded = 0,
        
    /// <summary>
    /// User cancelling the dialog.
    /// </summary>
    Cancelled = 1
}
