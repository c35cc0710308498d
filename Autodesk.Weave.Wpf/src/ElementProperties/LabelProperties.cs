/*
 * Attaches two presentation values to a Label: a LabelVariant that defaults to Side and a
 * ContentMaxLineCount that defaults to one. Both are plain attached properties with no change
 * callbacks, so any effect comes from whatever reads them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class LabelProperties
    {
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(LabelVariant), typeof(LabelProperties),
                new FrameworkPropertyMetadata(LabelVariant.Side));

        public static LabelVariant GetVariant(Label target)
        {
            return (LabelVariant)target.GetValue(VariantProperty);
        }

        public static void SetVariant(Label target, LabelVariant value)
        {
            target.SetValue(VariantProperty, value);
        }

        public enum LabelVariant
        {
            Side = 0,
            Top = 1
        }

        /// <summary>
        /// The default is 1, and nothing here validates the value, so zero or negative counts are
        /// stored as given.
        /// </summary>
        public static readonly DependencyProperty ContentMaxLineCountProperty =
            DependencyProperty.RegisterAttached(
                "ContentMaxLineCount", typeof(int), typeof(LabelProperties),
                new FrameworkPropertyMetadata(1));

        public static void SetContentMaxLineCount(Label element, int value) => element.SetValue(ContentMaxLineCountProperty, value);
        public static int GetContentMaxLineCount(Label element) => (int)element.GetValue(ContentMaxLineCountProperty);
    }
}
