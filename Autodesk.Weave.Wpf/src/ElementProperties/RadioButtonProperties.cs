/*
 * Attaches presentation values to a RadioButton: a public RadioButtonVariant defaulting to
 * LabelRight, an internal CornerRadiusScale string defaulting to empty, and a ContentMaxLineCount
 * defaulting to one. None of these properties registers a change callback, so they only act where
 * styles or other code read them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class RadioButtonProperties
    {
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(RadioButtonVariant), typeof(RadioButtonProperties),
                new FrameworkPropertyMetadata(RadioButtonVariant.LabelRight));

        /// <summary>
        /// Both the property and its accessors are internal. The value is a string that is neither
        /// parsed nor validated here, so any text is stored as given.
        /// </summary>
        internal static readonly DependencyProperty CornerRadiusScaleProperty =
            DependencyProperty.RegisterAttached("CornerRadiusScale", typeof(string), typeof(RadioButtonProperties),
                new FrameworkPropertyMetadata(""));

        public static RadioButtonVariant GetVariant(RadioButton target)
        {
            return (RadioButtonVariant) target.GetValue(VariantProperty);
        }

        public static void SetVariant(RadioButton target, RadioButtonVariant value)
        {
            target.SetValue(VariantProperty, value);
        }

        internal static string GetCornerRadiusScale(RadioButton target)
        {
            return (string) target.GetValue(CornerRadiusScaleProperty);
        }

        internal static void SetCornerRadiusScale(RadioButton target, string value)
        {
            target.SetValue(CornerRadiusScaleProperty, value);
        }

        /// <summary>
        /// The explicit values 0 to 4 keep each member's integer stable even if the members are
        /// reordered.
        /// </summary>
        public enum RadioButtonVariant
        {
            LabelLeft = 0,
            LabelRight = 1,
            SegmentedLeft = 2,
            SegmentedMiddle = 3,
            SegmentedRight = 4
        }

        /// <summary>
        /// This is registered separately from LabelProperties.ContentMaxLineCount, so the two do
        /// not share values even though both default to 1.
        /// </summary>
        public static readonly DependencyProperty ContentMaxLineCountProperty =
            DependencyProperty.RegisterAttached(
                "ContentMaxLineCount", typeof(int), typeof(RadioButtonProperties),
                new FrameworkPropertyMetadata(1));

        public static void SetContentMaxLineCount(RadioButton element, int value) => element.SetValue(ContentMaxLineCountProperty, value);
        public static int GetContentMaxLineCount(RadioButton element) => (int)element.GetValue(ContentMaxLineCountProperty);
    }
}
