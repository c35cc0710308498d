using System.Windows;
using System.Windows.Controls;

using Autodesk.Weave.Wpf.ElementProperties;

namespace Autodesk.Weave.Wpf.Converters
{
    /// <summary>
    /// Converts a <see cref="TextBlock"/> text and width to an indicator state it the text is truncated or not.
    /// ToolTip is set when state changes to indicate to the user why it is impacted.
    /// </summary>
    internal class TruncateTextBlockToolTipConverter : TruncateTextTool
    {
        /// <inheritdoc />
        public override object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects the TextBlock, its text and its available width, in that order.
            if (values.Length != 3)
            {
                // Early Out if there are not 3 values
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

                // Measured unwrapped, so the full one-line width is compared against the available
                // width.
                var formattedText = CreateFormattedText(text, textBlock, 0);

                // textBlock.ActualWidth may return at this point a lower height then the textBlock's formatted text desired height.
                // To account for this ensure we use this formatted text's height vs the text block to determine if the tooltip is shown (is truncated)
                var textWidth = formattedText.Width + textBlock.Padding.Left + textBlock.Padding.Right;

                // A width of zero or less, as before first layout, never raises a tooltip.
                // Example: text 120 plus padding 4 against width 100 overflows by 24.
                bool needsToolTip = (maxWidth > 0) ? ((((textWidth < 0.0) ? 0.0 : textWidth) - maxWidth) > WIDTH_TOLERANCE) : false;

                return HandleToolTipCreationAndSize(textBlock, text, needsToolTip, formattedText);
            }

            return null;
        }
    }
}
