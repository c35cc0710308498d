namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Toolkit;

/// <summary>
/// String helpers in extension form.
/// </summary>
internal static class StringExtensions
{
    public static bool IsNullOrEmpty(this string? value) => string.IsNullOrEmpty(value);
}
