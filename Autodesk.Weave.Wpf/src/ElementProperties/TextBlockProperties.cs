/*
 * Attaches a TextVariant and a MaxLineCount to text elements. Changing MaxLineCount on a TextBlock
 * caps its MaxHeight at that many lines. This happens right away if the block is loaded, or
 * otherwise from a Loaded handler that recomputes the height from the current count.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class TextBlockProperties
    {
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(TextVariant), typeof(TextBlockProperties),
                new FrameworkPropertyMetadata(TextVariant.None));

        /// <summary>
        /// The variant accessors take any FrameworkElement, not just a TextBlock.
        /// </summary>
        public static TextVariant GetVariant(FrameworkElement target) => (TextVariant) target.GetValue(VariantProperty);

        public static void SetVariant(FrameworkElement target, TextVariant value) =>
            target.SetValue(VariantProperty, value);

        public static readonly DependencyProperty MaxLineCountProperty =
            DependencyProperty.RegisterAttached(
                "MaxLineCount", typeof(int), typeof(TextBlockProperties),
                new PropertyMetadata(default(int), OnMaxLineCountPropertyChanged));
        public static void SetMaxLineCount(TextBlock element, int value) => element.SetValue(MaxLineCountProperty, value);
        public static int GetMaxLineCount(TextBlock element) => (int)element.GetValue(MaxLineCountProperty);

        private static void OnMaxLineCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TextBlock textBlock))
                return;

            if (textBlock.IsLoaded)
            {
                textBlock.MaxHeight = CalculateMaxHeight(textBlock, (int)e.NewValue);
            }
            else
            {
                // Detaching first keeps a single Loaded subscription when the count changes
                // several times before the block loads.
                textBlock.Loaded -= OnLoaded;
                textBlock.Loaded += OnLoaded;
            }
        }

        protected static double CalculateMaxHeight(TextBlock textBlock, int maxLineCount)
        {
            // A NaN LineHeight means automatic spacing, so the height comes from the font instead:
            // for example, a LineSpacing of 1.2 at FontSize 12 gives 14.4.
            double lineHeight = double.IsNaN(textBlock.LineHeight)
                ? textBlock.FontFamily.LineSpacing * textBlock.FontSize
                : textBlock.LineHeight;

            // A count of zero or less, or a line height of zero, removes the cap. Otherwise, 14.4
            // per line times 3 lines is 43.2, which is rounded up to 44.
            if (maxLineCount > 0 && lineHeight > double.Epsilon)
                return System.Math.Ceiling(lineHeight * maxLineCount);

            return double.PositiveInfinity;
        }

        /// <summary>
        /// The handler stays subscribed, so each later Loaded recomputes the height from the
        /// current count and font.
        /// </summary>
        protected static void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is TextBlock textBlock)
            {
                textBlock.MaxHeight = CalculateMaxHeight(textBlock, GetMaxLineCount(textBlock));
            }
        }
    }
}
