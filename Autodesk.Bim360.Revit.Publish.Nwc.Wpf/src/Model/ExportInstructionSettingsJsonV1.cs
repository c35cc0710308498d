using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Content provider JSON serializer for instructions that are persisted in the Revit journal.
/// </summary>
/// <remarks>
/// DataAnnotations classes like RequiredAttribute/RangeAttribute don't get picked up by
/// Newtonsoft's default serialization/deserialization mechanism, and as we're going to
/// need custom support for such JSON serialization annotations, whose support isn't
/// even available yet within the library, we chose to NOT do model validation, and instead
/// explicitly throw JsonSerializationException in the cases where the (untrusted) JSON
/// file doesn't represent an object that a translate function could handle.
/// Additionally, we fail on missing fields to guard against partial data provided.
/// </remarks>
public class ExportInstructionSettingsJsonV1
{
    /// <inheritdoc cref="ExportInstructionSettingsJsonV1"/>
    public ExportInstructionSettingsJsonV1()
    {
    }
    
    /// <inheritdoc cref="ExportInstructionSettingsJsonV1"/>
    public ExportInstructionSettingsJsonV1(
        string targetFolderPath,
        IReadOnlyDictionary<string, string> views)
    {
        // The checks run in a fixed order: null views, then the folder, then an empty view set,
        // then each entry in turn.
        Check.IsNotNull(views, "views");
        if (string.IsNullOrWhiteSpace(targetFolderPath))
        {
            throw new InvalidOperationException("Target folder should not be whitespace");
        }

        if (!views.Any())
        {
            throw new InvalidOperationException("View dictionary should not be empty");
        }

        TargetFolderPath = targetFolderPath;
        HashSet<string> checkForUniqueness = new(StringComparer.OrdinalIgnoreCase);
        List<ExportViewSettingsJsonV1> target = [];
        foreach (KeyValuePair<string, string> x in views)
        {
            if (string.IsNullOrWhiteSpace(x.Key))
            {
                throw new InvalidOperationException("No views should have whitespace unique identifiers");
            }

            if (string.IsNullOrWhiteSpace(x.Value))
            {
                throw new InvalidOperationException("No views should have whitespace names");
            }

            // Filenames must be unique, ignoring letter case, because each view becomes its own
            // target file in the same folder. Ids are unique already, as they are dictionary keys.
            if (!checkForUniqueness.Add(x.Value))
            {
                throw new InvalidOperationException("Each view should have a unique target filename");
            }

            target.Add(new ExportViewSettingsJsonV1(x.Key, x.Value));
        }

        Views = target;
    }

    /// <summary>
    /// Target folder path to export into.
    /// </summary>
    [JsonProperty("targetFolderPath", Required = Required.Always)]
    [JsonConverter(typeof(NonWhitespaceStringValidator))]
    public string TargetFolderPath
    {
        get;
        set;
    }

    /// <summary>
    /// Target views to handle.
    /// </summary>
    [JsonProperty("uniqueViews", Required = Required.Always)]
    public List<ExportViewSettingsJsonV1> Views
    {
        get;
        set;
    }
}
