using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using Autodesk.Weave.Wpf.ElementProperties;

namespace Autodesk.Weave.Wpf.Converters
{
    /// <summary>
    /// Shared measuring and tooltip logic for the truncation converters; subclasses decide whether
    /// the text overflows.
    /// </summary>
    internal abstract class TruncateTextTool : IMultiValueConverter
    {
        /// <summary>
        /// Overflow must exceed this margin, so rounding noise in measured widths does not raise a
        /// tooltip.
        /// </summary>
        internal static double WIDTH_TOLERANCE = 1e-6;

        internal static double HEIGHT_TOLERANCE = 1e-6;

        /// <summary>
        /// Maximum width in character for a tooltip.
        /// </summary>
        internal static double s_ToolTipMaxWidth = 400.0;

        public abstract object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);

        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private const char _accessKeyMarker = '_';

        /// <summary>
        /// Returns the index of the first underscore that marks an access key, or -1. A doubled
        /// underscore is an escaped literal and is skipped as a pair; a trailing underscore marks
        /// nothing.
        /// </summary>
        private static int FindAccessKeyMarker(string text)
        {
            int length = text.Length;

            for (int i = 0; i < length;)
            {
                int markerPosition = text.IndexOf(_accessKeyMarker, i);
                if (markerPosition == -1)
                {
                    return -1;
                }

                if (                        // Check that the access key marker:
                                            // - is not the last character (meaning does not grab to the next character as the key)
                    (markerPosition + 1 < length) &&
                    (text[markerPosition + 1] != _accessKeyMarker)) // - not escaped by duplication )
                {
                    return markerPosition;
                }

                // Step past the marker and the following character, which is either the escaping
                // underscore or the end.
                i = markerPosition + 2;
            }

            return -1;
        }

        /// <summary>
        /// Produces the text as AccessText displays it: "Menu_Item" becomes "MenuItem" and "A__B"
        /// becomes "A_B".
        /// </summary>
        protected static string RemoveAccessKeyMarker(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                string asString = _accessKeyMarker.ToString();
                string escape = asString + asString;
                int markerPosition = FindAccessKeyMarker(text);

                if (markerPosition >= 0 && markerPosition < text.Length - 1)
                {
                    text = text.Remove(markerPosition, 1);
                }

                // Escapes are collapsed after the marker is removed, so a single marker followed
                // later by "__" leaves one underscore.
                text = text.Replace(escape, asString);
            }

            return text;
        }

        /// <summary>
        /// Measures text using the element's own font, flow direction and DPI so sizes match what
        /// is rendered; maxWidth 0 measures a single unwrapped line.
        /// </summary>
        protected static FormattedText CreateFormattedText(string text, TextBlock textBlock, double maxWidth = 0)
        {
            var formattedText = new FormattedText(text,
                CultureInfo.CurrentCulture,
                textBlock.FlowDirection,
                new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
                textBlock.FontSize,
                textBlock.Foreground,
                VisualTreeHelper.GetDpi(textBlock).PixelsPerDip)
            {
                MaxTextWidth = maxWidth,

                // WLV-8621
                // WPF does not support Trimming in the following scenarios:
                //   - Trimming.WordEllipsis + TextWrapping.NoWrap combined with MaxTextWidth = 0
                //   - Trimming.CharacterEllipsis + TextWrapping.Wrap combined with MaxTextWidth = 0
                //     + NetFx.v4 has a bug where the height or text calculated can be very off (text is no longer visible)
                // Both of those cases > required to parameterize Trimming parameter when calling FormattedText
                Trimming = System.Windows.TextTrimming.None
            };

            return formattedText;
        }

        protected static FormattedText CreateFormattedText(string text, AccessText accessText, double maxWidth = 0)
        {
            var formattedText = new FormattedText(text,
                CultureInfo.CurrentCulture,
                accessText.FlowDirection,
                new Typeface(accessText.FontFamily, accessText.FontStyle, accessText.FontWeight, accessText.FontStretch),
                accessText.FontSize,
                accessText.Foreground,
                VisualTreeHelper.GetDpi(accessText).PixelsPerDip)
            {
                MaxTextWidth = maxWidth,

                // WLV-8621
                // WPF does not support Trimming in the following scenarios:
                //   - Trimming.WordEllipsis + TextWrapping.NoWrap combined with MaxTextWidth = 0
                //   - Trimming.CharacterEllipsis + TextWrapping.Wrap combined with MaxTextWidth = 0
                //     + NetFx.v4 has a bug where the height or text calculated can be very off (text is no longer visible)
                // Both of those cases > required to parameterize Trimming parameter when calling FormattedText
                Trimming = System.Windows.TextTrimming.None
            };

            return formattedText;
        }

        /// <summary>
        /// Returns the tooltip to show, or null when none is needed. An existing ToolTip on the
        /// element is reused so its content and variant are only updated.
        /// </summary>
        protected static ToolTip HandleToolTipCreationAndSize(FrameworkElement element, string text, bool needsToolTip, FormattedText formattedText, bool isAccessText = false)
        {
            var toolTip = element.ToolTip as ToolTip;

            if (needsToolTip)
            {
                if (toolTip == null)
                {
                    toolTip = new ToolTip();

                    //----------------------------------------
                    // set the text content of the tooltip
                    if (isAccessText)
                    {
                        // Static text content
                        toolTip.Content = text;
                    }
                    else
                    {
                        // Binding on TextBlock text content
                        toolTip.SetBinding(ToolTip.ContentProperty, new Binding("Text") { Source = element, Mode = BindingMode.OneWay });
                    }

                    //----------------------------------------
                    // inform the element the tool tip is active on itself through the element's Tag
                    element.SetValue(FrameworkElement.TagProperty, toolTip);
                }
                else if (isAccessText)
                {
                    // A reused tooltip shows the current static text.
                    toolTip.Content = text;
                }

                // Clearing the wrap width measures the full single-line length to pick the tooltip
                // variant, so this changes the caller's FormattedText.
                formattedText.MaxTextWidth = 0;
                // Text wider than 400 units gets the Medium variant; 400 or less stays Small.
                if (formattedText.Width - s_ToolTipMaxWidth > Double.Epsilon)
                {
                    // Set it large
                    ToolTipProperties.SetVariant(toolTip, ToolTipProperties.ToolTipVariant.Medium);
                }
                else
                {
                    // Use it default
                    ToolTipProperties.SetVariant(toolTip, ToolTipProperties.ToolTipVariant.Small);
                }

                return toolTip;
            }
            else
            {
                // When no tooltip is needed, the Tag marker is cleared only if it still holds a
                // ToolTip.
                if (element.Tag is ToolTip)
                {
                    // Just remove the tool-tip if there is no need for it anymore
                    element.SetCurrentValue(FrameworkElement.TagProperty, null);
                }
            }

            return null;
        }
    }
}
