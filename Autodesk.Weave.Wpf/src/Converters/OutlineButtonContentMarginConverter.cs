/*
 * Computes a margin for an Outline button's content from three bound values: the variant, the
 * border thickness and the content margin. For any other variant, a different value count or
 * values of the wrong types, it returns a zero Thickness. Each side is worked out on its own by
 * subtracting either the border or the whole content margin from zero.
 */
using static Autodesk.Weave.Wpf.ElementProperties.ButtonProperties;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Autodesk.Weave.Wpf.Converters
{
    /// <summary>
    /// Calculate ButtonContentMargin for Outline Button
    /// </summary>
    class OutlineButtonContentMarginConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a Thickness target is accepted; anything else throws before the values are
            // read.
            if (targetType != typeof(Thickness))
            {
                throw new NotImplementedException("OutlineButtonContentMarginConverter has wrong type of target");
            }

            double left = 0.0;
            double top = 0.0;
            double right = 0.0;
            double bottom = 0.0;

            // Values are read in the order variant, border thickness, content margin; a count
            // other than three leaves every side at zero.
            if (values.Length == 3 && values[0] is ButtonVariant && (ButtonVariant)values[0] == ButtonVariant.Outline)
            {
                if (values[1] is Thickness borderThickness && values[2] is Thickness buttonContentMargin)
                {
                    // When both sides are positive and the content margin is larger than the
                    // border, only the border is pulled back, e.g. margin 8 and border 1 give −1;
                    // otherwise the whole content margin is cancelled, e.g. margin 1 and border 2
                    // give −1, and margin 0 gives 0.
                    if (buttonContentMargin.Left > 0 && borderThickness.Left > 0 && buttonContentMargin.Left > borderThickness.Left)
                    {
                        left -= borderThickness.Left;
                    }
                    else
                    {
                        left -= buttonContentMargin.Left;
                    }
                    
                    // Top, right and bottom follow the same rule as the left side.
                    if (buttonContentMargin.Top > 0 && borderThickness.Top > 0 && buttonContentMargin.Top > borderThickness.Top)
                    {
                        top -= borderThickness.Top;
                    }
                    else
                    {
                        top -= buttonContentMargin.Top;
                    }

                    if (buttonContentMargin.Right > 0 && borderThickness.Right > 0 && buttonContentMargin.Right > borderThickness.Right)
                    {
                        right -= borderThickness.Right;
                    }
                    else
                    {
                        right -= buttonContentMargin.Right;
                    }

                    if (buttonContentMargin.Bottom > 0 && borderThickness.Bottom > 0 && buttonContentMargin.Bottom > borderThickness.Bottom)
                    {
                        bottom -= borderThickness.Bottom;
                    }
                    else
                    {
                        bottom -= buttonContentMargin.Bottom;
                    }
                }
            }

            return new Thickness(left, top, right, bottom);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
