using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <summary>
    /// Cleanup a string to be a valid file name
    /// </summary>
    internal interface IFileNameChecker
    {
        /// <summary>
        /// Clean an invalid file name
        /// </summary>
        /// <param name="input">The file name to check</param>
        /// <returns>An updated file name that has been corrected for the file system</returns>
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
