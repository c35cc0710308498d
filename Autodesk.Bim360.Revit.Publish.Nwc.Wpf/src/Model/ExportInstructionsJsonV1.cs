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
public class ExportInstructionsJsonV1
{
    /// <inheritdoc cref="ExportInstructionsJsonV1"/>
    public ExportInstructionsJsonV1()
    {
    }

    /// <inheritdoc cref="ExportInstructionsJsonV1"/>
    public ExportInstructionsJsonV1(ExportInstructionSettingsJsonV1 settings)
    {
        Check.IsNotNull(settings, "settings");
        // Always version 1, the only value DeserializeFromJson accepts.
        Version = 1;
        Settings = settings;
    }

    /// <summary>
    /// Structure's version, is always 1 in this version, will throw otherwise if missing.
    /// </summary>
    [JsonProperty("version", Required = Required.Always)]
    public int? Version
    {
        get;
        set;
    }

    /// <summary>
    /// Target settings to export.
    /// </summary>
    [JsonProperty("settings", Required = Required.Always)]
    public ExportInstructionSettingsJsonV1 Settings
    {
        get;
        set;
    }
}
