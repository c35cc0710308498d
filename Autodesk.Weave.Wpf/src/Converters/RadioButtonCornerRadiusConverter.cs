/*
 * Turns a height and a shape string into a uniform CornerRadius. The first run of digits in the
 * shape is read as a percent of the height, and without a usable percent the radius is half the
 * height.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Autodesk.Weave.Wpf.Converters
{
    class RadioButtonCornerRadiusConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
            //first value Height
            var height = values[0];

            // A height that is not a double gives square corners of 0.
            if (!(height is double))
                return new CornerRadius(0);

            //second value shape
            var shape = values[1] as string;
            // A missing shape keeps the half-height default, and a height of 0 makes the radius 0
            // whatever the shape says.
            if (string.IsNullOrEmpty(shape) || (double)height == 0)
                return new CornerRadius((double)height * 0.5);

            // Only the first digit run counts, so "25%" with height 40 gives 10 and "12.5" is read
            // as 12; a run above 100 falls through to half the height.
            Match matchResult = System.Text.RegularExpressions.Regex.Match(shape, @"[0-9]+");
            if (matchResult.Success)
            {
                double percent;
                if (Double.TryParse(matchResult.Value, out percent) && percent >= 0.0 && percent <= 100.0)
                    return new CornerRadius((double)height* percent / 100.0);
            }

            return new CornerRadius((double)height * 0.5);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
