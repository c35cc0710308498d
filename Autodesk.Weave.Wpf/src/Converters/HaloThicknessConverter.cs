/*
 * Turns a width and a HaloPlacement into a Thickness that carries the width only on the sides that
 * placement names, so one multi-binding can size a halo border on any side.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Autodesk.Weave.Wpf.Controls.Internal;

namespace Autodesk.Weave.Wpf.Converters
{
    /// <summary>
    /// Converts a <see cref="double"/> width and <see cref="HaloPlacement"/> into a <see cref="Thickness"/> with the specified width on the correct sides.
    /// </summary>
    
    /// <inheritdoc />
    internal class HaloThicknessConverter : IMultiValueConverter
    {
        /// <inheritdoc />
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any target type other than Thickness yields null rather than a zero thickness.
            if (targetType != typeof(Thickness))
            {
                return null;
            }

            // A wrong value count or type, such as an unset binding value, gives an empty
            // thickness instead of throwing.
            if (values.Length != 2 || !(values[0] is double) || !(values[1] is HaloPlacement))
            {
                return new Thickness(0);
            }

            // The sign is dropped, so a width of -3 with Left gives Thickness(3, 0, 0, 0).
            var width = Math.Abs((double)values[0]);

            switch ((HaloPlacement)values[1])
            {
                case HaloPlacement.Around:
                    return new Thickness(width);

                case HaloPlacement.Left:
                    return new Thickness(width, 0, 0, 0);

                case HaloPlacement.Top:
                    return new Thickness(0, width, 0, 0);

                case HaloPlacement.Right:
                    return new Thickness(0, 0, width, 0);

                case HaloPlacement.Bottom:
                    return new Thickness(0, 0, 0, width);

                // Placement values outside the five handled cases fall back to no halo.
                default:
                    return new Thickness(0);
            }
        }

        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
