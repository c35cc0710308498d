using System.Windows;
using System.Windows.Controls;

using Autodesk.Weave.Wpf.ElementProperties;

namespace Autodesk.Weave.Wpf.Converters
{
    /// <summary>
    /// Converts a <see cref="AccessText"/> text and width to an indicator state it the text is truncated or not.
    /// ToolTip is set when state changes to indicate to the user why it is impacted.
    /// </summary>
    internal class TruncateWrappingAccessTextToolTipConverter : TruncateTextTool
    {
        /// <inheritdoc />
        public override object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects the AccessText, its raw text, its width and its height, in that order.
            if (values.Length != 4)
            {
                // Early Out if there are not 4 values
                return null;
            }

            AccessText accessText;
            if ((accessText = values[0] as AccessText) == null)
            {
                // Early Out if the value [0] is not a AccessText
                return null;
            }

            string text;
            if ((text = values[1] as string) == null)
            {
                // Early Out if the value [1] is not a string
                return null;
            }

            double maxWidth;
            object actualWidth = values[2];
            if (actualWidth is double)
            {
                maxWidth = (double)actualWidth;

                double maxHeight;
                object actualHeight = values[3];
                if (actualHeight is double)
                {
                    maxHeight = (double)actualHeight;

                    // Remove access key markers
                    // Note: In AccessText access keys are specified in the same way as it's presented to the user: MenuItem_1 renders MenuItem1
                    text = RemoveAccessKeyMarker(text);

                    // wpf AccessText bug > calculating ActualWidth > result in 0 > therefore calculating with formatted text before.
                    var formattedText = CreateFormattedText(text, accessText, maxWidth);

                    // Height without padding, since AccessText has no Padding property.
                    var textHeight = formattedText.Height;

                    // A non-positive height disables the tooltip; otherwise the wrapped height
                    // must exceed it by more than the tolerance.
                    bool needsToolTip = (maxHeight > 0) ? ((((textHeight < 0.0) ? 0.0 : textHeight) - maxHeight) > HEIGHT_TOLERANCE) : false;

                    return HandleToolTipCreationAndSize(accessText, text, needsToolTip, formattedText, true);
                }
            }

            return null;
        }
    }
}
