/*
 * Adds content, arrow visibility and a style variant to MultiChoiceButton, and points the default
 * style lookup at its own type.
 */
using static Autodesk.Weave.Wpf.ElementProperties.ButtonProperties;
using System.Windows;

namespace Autodesk.Weave.Wpf.Controls
{
    public class DropDownButton : MultiChoiceButton
    {
        /// <summary>
        /// Registered without metadata, so the default is null.
        /// </summary>
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register(
            nameof(Content),
            typeof(object),
            typeof(DropDownButton)
        );

        /// <summary>
        /// The arrow is shown unless it is turned off.
        /// </summary>
        public static readonly DependencyProperty ShowArrowProperty = DependencyProperty.Register(
            nameof(ShowArrow),
            typeof(bool),
            typeof(DropDownButton),
            new FrameworkPropertyMetadata(true)
        );

        public static readonly DependencyProperty VariantProperty = DependencyProperty.Register(
            nameof(Variant),
            typeof(ButtonVariant),
            typeof(DropDownButton),
            new FrameworkPropertyMetadata(ButtonVariant.Outline)
        );

        /// <summary>
        /// Makes WPF look up the theme style keyed by DropDownButton instead of the base class's
        /// style, so the control's template comes from that style.
        /// </summary>
        static DropDownButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropDownButton), new FrameworkPropertyMetadata(typeof(DropDownButton)));
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public bool ShowArrow
        {
            get { return (bool)GetValue(ShowArrowProperty); }
            set { SetValue(ShowArrowProperty, value); }
        }

        public ButtonVariant Variant
        {
            get { return (ButtonVariant)GetValue(VariantProperty); }
            set { SetValue(VariantProperty, value); }
        }
    }
}
