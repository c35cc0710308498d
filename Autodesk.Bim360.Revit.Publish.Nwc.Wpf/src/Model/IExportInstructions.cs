using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Export instructions from user interaction.
/// </summary>
public interface IExportInstructions
{
    /// <summary>
    /// Gets target folder path as inputted by user.
    /// </summary>
    string TargetFolderPath
    {
        get;
    }

    /// <summary>
    /// Gets target views to export, data in Key is unique ID string for targeted
    /// view, and the value is the filename in which an extension of .nwc should be appended.
    /// </summary>
    IReadOnlyDictionary<string, string> Views
    {
        get;
    }

    /// <summary>
    /// Serializes the current data to JSON.
    /// </summary>
    string SerializeToJson();
}
