/*
 * Turns a bound value into a Brush. Brushes pass through unchanged, colors are wrapped in a solid
 * brush, and strings are scanned token by token for a color. Null and strings with no usable token
 * give a transparent brush, and any other type throws.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

using Autodesk.Weave.Wpf.DynamicResources.Base;

namespace Autodesk.Weave.Wpf.Converters
{
    /// <summary>
    /// Converts an object value to a <see cref="Brush"/>.
    /// </summary>
    internal class ObjectToBrushConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Brush)
            {
                return value;
            }

            if (value is Color)
            {
                var color = (Color)value;
                return new SolidColorBrush(color);
            }

            if (value is string)
            {
                // Splitting on single spaces leaves empty tokens wherever spaces repeat, and those
                // are skipped; the first token that passes the check wins and later tokens are
                // never looked at.
                var values = ((string)value).Split(' ');
                foreach (var item in values)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        var match = System.Text.RegularExpressions.Regex.Match(item, RegexUtils.COLORFORMAT);
                        // The match length must equal the token length, so a token that only
                        // contains a color-like part is rejected.
                        if (match != null && match.Success && match.Length == item.Length)
                        {
                            var color = (Color)ColorConverter.ConvertFromString(item);
                            return new SolidColorBrush(color);
                        }
                    }
                }

                return new SolidColorBrush(Colors.Transparent);
            }

            // Null is tested only after the string branch, because null is not a string and so
            // falls through to here.
            if (value == null)
            {
                return new SolidColorBrush(Colors.Transparent);
            }

            // Any other type, for example an int, is rejected by throwing.
            throw new System.InvalidOperationException();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
