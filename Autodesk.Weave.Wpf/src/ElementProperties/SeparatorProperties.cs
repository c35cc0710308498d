/*
 * Attaches styling values to a Separator: a variant and an orientation from the two enums declared
 * here, section header text, a MaximumLineWraps count and an internal IsFirstOne flag. All are
 * plain attached properties with no change callbacks, so the class only stores values for styles
 * or other code to read.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class SeparatorProperties
    {
        public enum SeparatorVariant
        {
            Light,
            Strong
        }

        public enum SeparatorOrientation
        {
            Horizontal,
            Vertical
        }

        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(SeparatorVariant), typeof(SeparatorProperties),
                new FrameworkPropertyMetadata(SeparatorVariant.Light));

        public static SeparatorVariant GetVariant(Separator target)
        {
            return (SeparatorVariant)target.GetValue(VariantProperty);
        }

        public static void SetVariant(Separator target, SeparatorVariant value)
        {
            target.SetValue(VariantProperty, value);
        }

        /// <summary>
        /// This orientation uses the class's own enum, which is separate from
        /// System.Windows.Controls.Orientation, and defaults to Horizontal.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached("Orientation", typeof(SeparatorOrientation), typeof(SeparatorProperties),
                new FrameworkPropertyMetadata(SeparatorOrientation.Horizontal));

        public static SeparatorOrientation GetOrientation(Separator target)
        {
            return (SeparatorOrientation)target.GetValue(OrientationProperty);
        }

        public static void SetOrientation(Separator target, SeparatorOrientation value)
        {
            target.SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// No default is given, so an unset header reads back as null rather than an empty string.
        /// </summary>
        public static readonly DependencyProperty MenuSectionHeaderTextProperty =
            DependencyProperty.RegisterAttached("MenuSectionHeaderText", typeof(string), typeof(SeparatorProperties));

        public static string GetMenuSectionHeaderText(Separator target)
        {
            return (string)target.GetValue(MenuSectionHeaderTextProperty);
        }

        public static void SetMenuSectionHeaderText(Separator target, string value)
        {
            target.SetValue(MenuSectionHeaderTextProperty, value);
        }

        /// <summary>
        /// The owner is SeparatorProperties, so this is a different property from
        /// MenuItemProperties.MaximumLineWraps, even though both default to zero.
        /// </summary>
        public static readonly DependencyProperty MaximumLineWrapsProperty =
            DependencyProperty.RegisterAttached("MaximumLineWraps", typeof(int), typeof(SeparatorProperties));

        public static void SetMaximumLineWraps(Separator element, int value) => element.SetValue(MaximumLineWrapsProperty, value);
        public static int GetMaximumLineWraps(Separator element) => (int)element.GetValue(MaximumLineWrapsProperty);

        /// <summary>
        /// This internal flag defaults to false. Nothing in this class computes it, so it holds
        /// whatever value other code assigns.
        /// </summary>
        internal static readonly DependencyProperty IsFirstOneProperty =
            DependencyProperty.RegisterAttached("IsFirstOne", typeof(bool), typeof(SeparatorProperties));

        internal static bool GetIsFirstOne(Separator target) => (bool) target.GetValue(IsFirstOneProperty);
        internal static void SetIsFirstOne(Separator target, bool value) => target.SetValue(IsFirstOneProperty, value);
    }
}
