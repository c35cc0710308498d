namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Interface for looking up error messages.
/// </summary>
public interface IErrorLookup
{
    /// <summary>
    /// Converts an (internal) error string to an appropriately localized and
    /// sanitized string for UI display to the user.
    /// </summary>
    /// <param name="errorMessage">Error message as to be used for lookup, maybe whitespace.</param>
    /// <returns>Converted string message for presentation.</returns>
    string ConvertError(string errorMessage);
}
