/*
 * Extends TextBox with dependency properties for hint text, a visual variant and search-icon
 * visibility, none of which this class's own code reads. Its only behaviour is scrolling back to
 * the start when the box becomes disabled.
 */
using Autodesk.Weave.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.Controls
{
    public class Search : TextBox
    {
        public Search()
        {
            IsEnabledChanged += Search_IsEnabledChanged;
        }

        /// <summary>
        /// When IsEnabled turns false, the box scrolls to the start, so a disabled box shows the
        /// beginning of long text rather than wherever the caret had scrolled.
        /// </summary>
        private void Search_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsEnabled)
            {
                ScrollToHome();
            }
        }

        /// <summary>
        /// Defaults to an empty string.
        /// </summary>
        public static readonly DependencyProperty HintTextProperty =
            DependencyProperty.Register(
                nameof(HintText),
                typeof(string),
                typeof(Search),
                new FrameworkPropertyMetadata(String.Empty));

        public string HintText
        {
            get { return (string)GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }

        /// <summary>
        /// Defaults to the Box variant of the shared text-box variant enum.
        /// </summary>
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.Register(
                nameof(Variant),
                typeof(ElementProperties.TextBoxProperties.TextBoxVariant),
                typeof(Search),
                new FrameworkPropertyMetadata(ElementProperties.TextBoxProperties.TextBoxVariant.Box));

        public ElementProperties.TextBoxProperties.TextBoxVariant Variant
        {
            get { return (ElementProperties.TextBoxProperties.TextBoxVariant)GetValue(VariantProperty); }
            set { SetValue(VariantProperty, value); }
        }

        /// <summary>
        /// Defaults to true, so the icon shows unless it is turned off.
        /// </summary>
        public static readonly DependencyProperty IsSearchIconVisibleProperty =
            DependencyProperty.Register(
                nameof(IsSearchIconVisible),
                typeof(bool),
                typeof(Search),
                new FrameworkPropertyMetadata(true));

        public bool IsSearchIconVisible
        {
            get { return (bool)GetValue(IsSearchIconVisibleProperty); }
            set { SetValue(IsSearchIconVisibleProperty, value); }
        }
    }
}
