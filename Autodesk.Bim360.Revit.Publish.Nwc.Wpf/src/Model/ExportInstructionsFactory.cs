/*
 * Thin factory that forwards to ExportInstructions, so its validation and exceptions pass straight
 * through to callers.
 */
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

public class ExportInstructionsFactory : IExportInstructionsFactory
{
    /// <summary>
    /// Throws JsonSerializationException for a wrong version, empty views, or duplicate ids or
    /// filenames.
    /// </summary>
    public IExportInstructions Deserialize(string json)
    {
        return ExportInstructions.DeserializeFromJson(json);
    }

    /// <summary>
    /// Throws InvalidOperationException for a blank folder, an empty view dictionary, a blank id or
    /// name, or names that repeat when letter case is ignored.
    /// </summary>
    public IExportInstructions CreateFromViewModel(string targetFolderPath, IReadOnlyDictionary<string, string> views)
    {
        return new ExportInstructions(targetFolderPath, views);
    }
}
