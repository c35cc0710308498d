namespace Autodesk.Weave.Wpf.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// This control draws text with a font weight of Regular, but computes the size
    /// required as if it were drawn with the Bold font weight.
    /// 
    /// The intent is for text to not cause layout shifts or text
    /// to be cut off.
    /// </summary>
    public partial class NonBoldInflatedTextControl : Control
    {
        /// <summary>
        /// The Max Font Weight.
        /// </summary>
        public static readonly DependencyProperty MaxFontWeightProperty =
            DependencyProperty.Register(
                nameof(MaxFontWeight),
                typeof(FontWeight),
                typeof(NonBoldInflatedTextControl),
                new PropertyMetadata(FontWeights.Bold));

        /// <summary>
        /// Text Alignment.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register(
                nameof(TextAlignment),
                typeof(TextAlignment),
                typeof(NonBoldInflatedTextControl),
                new PropertyMetadata(TextAlignment.Left));

        /// <summary>
        /// Text.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                nameof(Text),
                typeof(string),
                typeof(NonBoldInflatedTextControl));

        /// <summary>
        /// IsTextWrapping.
        /// </summary>
        public static readonly DependencyProperty IsTextWrappingProperty =
            DependencyProperty.Register(
                nameof(IsTextWrapping),
                typeof(bool),
                typeof(NonBoldInflatedTextControl));

        /// <summary>
        /// TextMaxLineCount.
        /// </summary>
        public static readonly DependencyProperty TextMaxLineCountProperty =
            DependencyProperty.Register(
                nameof(TextMaxLineCount),
                typeof(int),
                typeof(NonBoldInflatedTextControl));

        public NonBoldInflatedTextControl()
        {
            this.InitializeComponent();
            // Kept out of keyboard focus and tab order, since it only displays text.
            this.Focusable = false;
        }

        /// <summary>
        /// Gets or sets max font weight.
        /// </summary>
        public FontWeight MaxFontWeight
        {
            get => (FontWeight)GetValue(MaxFontWeightProperty);
            set => SetValue(MaxFontWeightProperty, value);
        }

        /// <summary>
        /// Gets or sets text alignment.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get => (TextAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }

        /// <summary>
        /// Gets or sets text.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets whether text
        /// should wrap to multiple lines instead of extending
        /// to the right.
        /// </summary>
        public bool IsTextWrapping
        {
            get => (bool)GetValue(IsTextWrappingProperty);
            set => SetValue(IsTextWrappingProperty, value);
        }

        /// <summary>
        /// Gets or sets the maximum number of lines in a wrapped
        /// text.
        /// </summary>
        public int TextMaxLineCount
        {
            get => (int)GetValue(TextMaxLineCountProperty);
            set => SetValue(TextMaxLineCountProperty, value);
        }

        /// <inheritdoc/>
        protected override Size MeasureOverride(Size constraint)
        {
            // use the textblock's control
            Size baseDesiredSize = base.MeasureOverride(constraint);
            // Inflation applies only to a size left automatic. When both Width and Height are set,
            // the base measurement stands unchanged.
            if (!(double.IsNaN(this.Width) || double.IsNaN(this.Height)))
            {
                return baseDesiredSize;
            }

            // The base size is returned until the template is applied, or if the template lacks
            // PART_TextBlock.
            if (this.GetTemplateChild("PART_TextBlock") is not TextBlock textBlock)
            {
                return baseDesiredSize;
            }

            double addX = 0;
            double addY = 0;
            double x = baseDesiredSize.Width;
            double y = baseDesiredSize.Height;
            // The two texts differ only in weight, so the difference between their sizes is the
            // extra room the heavier weight needs. No MaxTextWidth is set, so widths are measured
            // on unwrapped lines.
            FormattedText formattedText = new(
                textBlock.Text,
                System.Globalization.CultureInfo.CurrentCulture,
                textBlock.FlowDirection,
                new Typeface(
                    textBlock.FontFamily,
                    textBlock.FontStyle,
                    textBlock.FontWeight,
                    textBlock.FontStretch),
                textBlock.FontSize,
                textBlock.Foreground,
                VisualTreeHelper.GetDpi(textBlock).PixelsPerDip);

            FormattedText formattedTextForBoldMeasure = new(
                textBlock.Text,
                System.Globalization.CultureInfo.CurrentCulture,
                textBlock.FlowDirection,
                new Typeface(
                    textBlock.FontFamily,
                    textBlock.FontStyle,
                    this.MaxFontWeight,
                    textBlock.FontStretch),
                textBlock.FontSize,
                textBlock.Foreground,
                VisualTreeHelper.GetDpi(textBlock).PixelsPerDip);

            // Differences are kept at zero or above, so a MaxFontWeight lighter than the drawn
            // weight never shrinks the base size.
            if (formattedTextForBoldMeasure.Width > formattedText.Width)
            {
                addX = formattedTextForBoldMeasure.Width - formattedText.Width;
            }

            if (formattedTextForBoldMeasure.Height > formattedText.Height)
            {
                addY = formattedTextForBoldMeasure.Height - formattedText.Height;
            }

            // The size is always rounded up so heavier glyphs fit. Example: base 80.3 plus 6.415
            // gives 86.715. With layout rounding that becomes 87; without it, ceil(8671.5) * 0.01
            // gives 86.72.
            if (double.IsNaN(this.Width))
            {
                if (textBlock.UseLayoutRounding)
                {
                    x = Math.Ceiling(baseDesiredSize.Width + addX);
                }
                else
                {
                    // Rounds up to the next hundredth of a device-independent pixel rather than to
                    // a whole pixel.
                    x = Math.Ceiling((baseDesiredSize.Width + addX) * 100) * 0.01;
                }
                // MaxWidth defaults to infinity, so this caps only when a limit is set.
                if (x > this.MaxWidth)
                {
                    x = this.MaxWidth;
                }
            }

            if (double.IsNaN(this.Height))
            {
                if (textBlock.UseLayoutRounding)
                {
                    y = Math.Ceiling(baseDesiredSize.Height + addY);
                }
                else
                {
                    y = Math.Ceiling((baseDesiredSize.Height + addY) * 100) * 0.01;
                }
                // Same rounding as for width, capped by MaxHeight.
                if (y > this.MaxHeight)
                {
                    y = this.MaxHeight;
                }
            }

            return new(x, y);
        }
    }
}
