using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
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

    /// <inheritdoc />
    internal class FileNameChecker : IFileNameChecker
    {
        /// <summary>
        /// Removes every character that Path.GetInvalidFileNameChars reports, without replacing it.
        /// For example, "A/B:C" becomes "ABC" on Windows. An input made only of invalid characters
        /// yields an empty string.
        /// </summary>
        public string StripNameToValidFileName(string input)
        {
            // Guards against null before Aggregate, which would otherwise fail inside Replace.
            input.IsNotNull(nameof(input));

            return Path.GetInvalidFileNameChars().Aggregate(input,
                (current, invalid) => current.Replace(invalid.ToString(), ""));
        }
    }
}
