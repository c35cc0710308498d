using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Check = Autodesk.Extensions.Check;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Implementation of IExportInstructions. It's a class to encapsulate various operations
/// involved with serializing/deserializing and functionality in general, when there's no
/// need for plethora of methods for a plain POCO-like object.
/// </summary>
public class ExportInstructions : IExportInstructions
{
    /// <summary>
    /// Validated JSON model; it is also what gets serialized back, so a round trip keeps the same
    /// shape.
    /// </summary>
    private readonly ExportInstructionsJsonV1 _impl;

    /// <summary>
    /// Built on first read of Views and then reused, which relies on the settings list not changing
    /// after construction.
    /// </summary>
    private IReadOnlyDictionary<string, string>? _cached;

    /// <inheritdoc cref="ExportInstructions"/>
    public ExportInstructions(
        string targetFolderPath,
        IReadOnlyDictionary<string, string> views)
        : this(
            new ExportInstructionsJsonV1(
                new ExportInstructionSettingsJsonV1(
                    targetFolderPath,
                    views)))
    {
    }

    /// <summary>
    /// Every path into an instance passes these null checks, including JSON that deserialized with
    /// missing members.
    /// </summary>
    private ExportInstructions(ExportInstructionsJsonV1 json)
    {
        Check.IsNotNull(json, "json");
        Check.IsNotNull(json.Version, "Version");
        Check.IsNotNull(json.Settings, "Settings");
        Check.IsNotNull(json.Settings.Views, "Views");
        Check.IsNotNull(json.Settings.TargetFolderPath, "TargetFolderPath");
        foreach (ExportViewSettingsJsonV1 view in json.Settings.Views)
        {
            Check.IsNotNull(view.UniqueId, "UniqueId");
            Check.IsNotNull(view.Filename, "Filename");
        }

        _impl = json;
    }

    /// <inheritdoc />
    public string TargetFolderPath => _impl.Settings.TargetFolderPath;

    /// <inheritdoc />
    public IReadOnlyDictionary<string, string> Views => _cached ??= _impl.Settings.Views.ToDictionary(v => v.UniqueId, v => v.Filename);

    /// <inheritdoc />
    public string SerializeToJson()
    {
        // Writes version 1 with settings, the same shape DeserializeFromJson accepts back.
        return JsonConvert.SerializeObject(_impl);
    }

    /// <summary>
    /// Deserializes exporter instructions from the journal.
    /// </summary>
    /// <exception cref="JsonSerializationException">For any invalid or missing JSON representation of instructions.</exception>
    public static IExportInstructions DeserializeFromJson(string json)
    {
        // Unknown members fail the read, and the Required.Always properties make absent members
        // fail as well.
        ExportInstructionsJsonV1 result = JsonConvert.DeserializeObject<ExportInstructionsJsonV1>(json, new JsonSerializerSettings
        {
            MissingMemberHandling = MissingMemberHandling.Error
        });
        // The property is nullable, but it is Required.Always, so a null here means an explicit
        // null in the JSON, which also fails this check.
        if (result.Version != 1)
        {
            throw new JsonSerializationException($"Unexpected journal JSON version (expected 1): {result.Version}");
        }
        
        // An empty view list is rejected here because the JSON path never runs the settings
        // constructor, which has its own empty check.
        if (!result.Settings.Views.Any())
        {
            throw new JsonSerializationException("settings.uniqueViews should not be empty");
        }

        // All stops at the first duplicate, since HashSet.Add returns false for it. Two views with
        // the same id would also make the later ToDictionary in Views throw.
        HashSet<string> uniquenessCheckId = [];
        HashSet<string> uniquenessCheckName = new(StringComparer.OrdinalIgnoreCase);
        if (!result.Settings.Views.All(x => uniquenessCheckId.Add(x.UniqueId)))
        {
            throw new JsonSerializationException("settings.uniqueViews should all be uniquely identified");
        }
        
        // Filenames are compared ignoring letter case, as the target folder's file system does.
        if (!result.Settings.Views.All(x => uniquenessCheckName.Add(x.Filename)))
        {
            throw new JsonSerializationException("settings.uniqueViews should all produce different target filenames");
        }

        return new ExportInstructions(result);
    }
}
