namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf;

/// <summary>
/// Represents a check of file names.
/// </summary>
public interface IFileNameChecker
{
    /// <summary>
    /// Cleans up input as much as possible to result in a valid file name.
    /// </summary>
    /// <param name="input">Input string, can be empty/whitespace/null.</param>
    /// <returns>Cleaned up string that's either empty or a valid filename for the OS.</returns>
    string StripNameToValidFileName(string input);
}
