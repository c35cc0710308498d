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
public class ExportViewSettingsJsonV1
{
    /// <inheritdoc cref="ExportViewSettingsJsonV1"/>
    public ExportViewSettingsJsonV1()
    {
    }
    
    /// <inheritdoc cref="ExportViewSettingsJsonV1"/>
    public ExportViewSettingsJsonV1(string uniqueId, string name)
    {
        // Only null is rejected here. Whitespace is rejected by the settings constructor, or by
        // the converter when reading JSON.
        Check.IsNotNull(uniqueId, "uniqueId");
        Check.IsNotNull(name, "name");
        UniqueId = uniqueId;
        Filename = name;
    }

    /// <summary>
    /// Unique string identifier for targeted view.
    /// </summary>
    [JsonProperty("uniqueId", Required = Required.Always)]
    [JsonConverter(typeof(NonWhitespaceStringValidator))]
    public string UniqueId
    {
        get;
        set;
    }

    /// <summary>
    /// File name associated with the target view.
    /// </summary>
    [JsonProperty("filename", Required = Required.Always)]
    [JsonConverter(typeof(NonWhitespaceStringValidator))]
    public string Filename
    {
        get;
        set;
    }
}
