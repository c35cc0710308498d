/*
 * Attaches a HyperlinkVariant to a Hyperlink, with Primary as the default. The accessors only read
 * and write the value, and no change callback is registered.
 */
using System.Windows;
using System.Windows.Documents;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class HyperlinkProperties
    {
        /// <summary>
        /// Because the default lives in the metadata, an unset Hyperlink reads back as Primary.
        /// </summary>
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(HyperlinkVariant), typeof(HyperlinkProperties),
                new FrameworkPropertyMetadata(HyperlinkVariant.Primary));

        public static HyperlinkVariant GetVariant(Hyperlink target)
        {
            return (HyperlinkVariant) target.GetValue(VariantProperty);
        }

        public static void SetVariant(Hyperlink target, HyperlinkVariant value)
        {
            target.SetValue(VariantProperty, value);
        }

        public enum HyperlinkVariant
        {
            Primary,
            Secondary
        }
    }
}
