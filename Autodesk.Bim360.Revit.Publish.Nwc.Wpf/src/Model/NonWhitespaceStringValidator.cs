/*
 * Newtonsoft converter that only accepts JSON string tokens with at least one non-whitespace
 * character, and writes strings out unchanged. A failure throws JsonSerializationException
 * carrying the reader's path, line and position.
 */
using System;
using Newtonsoft.Json;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Newtonsoft JSON converter to validate whitespace strings are not
/// in use in DTO structures. Used a workaround for DataAnnotations not being
/// natively supported for Newtonsoft serialization/deserialization.
/// </summary>
public class NonWhitespaceStringValidator : JsonConverter
{
    /// <summary>
    /// Limits the converter to string-typed members.
    /// </summary>
    public override bool CanConvert(Type objectType)
    {
        return (objectType == typeof(string));
    }

    /// <summary>
    /// Writing does no whitespace check, so a blank value serializes without error and is only
    /// rejected when it is read back.
    /// </summary>
    public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
    {
        string typed = (string)value!;
        writer.WriteValue(typed);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
    {
        // A JSON null, number or boolean is rejected here, so a present-but-null field fails even
        // though Required.Always alone would only check that it exists.
        if (reader.TokenType != JsonToken.String)
        {
            throw CreateException(
                $"Expected string value, but found {reader.TokenType}.",
                reader);
        }

        string returnValue = (string)reader.Value!;
        // For example "" or "   " is rejected, while " a " is returned with its spaces kept.
        if (string.IsNullOrWhiteSpace(returnValue))
        {
            throw CreateException(
                "Non-whitespace string required.",
                reader);
        }
        
        return returnValue;
    }

    private static Exception CreateException(string message, JsonReader reader)
    {
        IJsonLineInfo lineInfo = (IJsonLineInfo)reader;
        return new JsonSerializationException($"{message} Path '{reader.Path}', line {lineInfo.LineNumber}, position {lineInfo.LinePosition}.");
    }
}
