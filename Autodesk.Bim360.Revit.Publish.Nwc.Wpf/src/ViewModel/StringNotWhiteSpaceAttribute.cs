using System.ComponentModel.DataAnnotations;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     Validation attribute that ensures a string is not only whitespace
    /// </summary>
    public class StringNotWhiteSpaceAttribute : ValidationAttribute
    {
        /// <summary>
        /// Null passes here on purpose; Required reports a missing value, so the two attributes do
        /// not both fire for null.
        /// </summary>
        public override bool IsValid(object value)
        {
            var str = value as string;
            if (str == null)
                return true;
            return !string.IsNullOrWhiteSpace(str);
        }
    }
}
