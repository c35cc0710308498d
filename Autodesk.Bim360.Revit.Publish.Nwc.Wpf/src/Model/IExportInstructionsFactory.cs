using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Interface for a factory service to produce export instructions,
/// also useful for easy mock tests.
/// </summary>
public interface IExportInstructionsFactory
{
    /// <summary>
    /// Deserializes a previously serialized json blob.
    /// </summary>
    IExportInstructions Deserialize(string json);

    /// <summary>
    /// Creates the instructions from the view model of user-selectable options.
    /// </summary>
    IExportInstructions CreateFromViewModel(string targetFolderPath, IReadOnlyDictionary<string, string> views);
}
