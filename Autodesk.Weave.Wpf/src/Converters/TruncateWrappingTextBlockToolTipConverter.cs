using System.Windows;
using System.Windows.Controls;

using Autodesk.Weave.Wpf.ElementProperties;

namespace Autodesk.Weave.Wpf.Converters
{
    /// <summary>
    /// Converts a <see cref="TextBlock"/> text and width to an indicator state it the text is truncated or not.
    /// ToolTip is set when state changes to indicate to the user why it is impacted.
    /// </summary>
    internal class TruncateWrappingTextBlockToolTipConverter : TruncateTextTool
    {
        /// <inheritdoc />
        public override object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects the TextBlock, its text, its width and its height, in that order.
            if (values.Length != 4)
            {
                // Early Out if there are not 4 values
                return null;
            }

            TextBlock textBlock;
            if ((textBlock = values[0] as TextBlock) == null)
            {
                // Early Out if the value [0] is not a TextBlock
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
                    // Measured wrapped at the available width, so overflow shows up as extra
                    // height rather than width.
                    var formattedText = CreateFormattedText(text, textBlock, maxWidth);

                    var textHeight = formattedText.Height + textBlock.Padding.Top + textBlock.Padding.Bottom;

                    // Zero or negative available height never raises a tooltip; otherwise the
                    // padded text height must exceed it by more than the tolerance.
                    bool needsToolTip = (maxHeight > 0) ? ((((textHeight < 0.0) ? 0.0 : textHeight) - maxHeight) > HEIGHT_TOLERANCE) : false;

                    return HandleToolTipCreationAndSize(textBlock, text, needsToolTip, formattedText);
                }
            }

            return null;
        }
    }
}
