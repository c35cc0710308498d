/*
 * Maps the SplitButton's own variant enum onto the shared ButtonVariant. Solid maps to Solid, and
 * every other input, including null, values of other types and enum values without a name, maps to
 * Outline. ConvertBack throws, so the binding is one-way.
 */
using static Autodesk.Weave.Wpf.Controls.SplitButton;
using static Autodesk.Weave.Wpf.ElementProperties.ButtonProperties;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Autodesk.Weave.Wpf.Converters
{
    /// <summary>
    /// For SplitButton, convert SplitButtonVariant.Solid to ButtonVariant.Solid, SplitButtonVariant.Outline to ButtonVariant.Outline
    /// </summary>
    class SplitButtonVariantConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is SplitButtonVariant splitButtonVariant)
            {
                switch (splitButtonVariant)
                {
                    case SplitButtonVariant.Solid:
                        return ButtonVariant.Solid;
                    case SplitButtonVariant.Outline:
                        return ButtonVariant.Outline;
                    // An enum value outside the named members, such as a cast integer, lands here
                    // and gets the same Outline fallback as a non-enum input.
                    default:
                        return ButtonVariant.Outline;
                }
            }
            else
            {
                return ButtonVariant.Outline;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
