/*
 * One attached Variant property of type TextVariant for any TextElement, defaulting to
 * TextVariant.None, with typed accessors and no change callback.
 */
using System.Windows;
using System.Windows.Documents;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class TextElementProperties
    {
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(TextVariant), typeof(TextElementProperties), new FrameworkPropertyMetadata(TextVariant.None));

        public static TextVariant GetVariant(TextElement target)
        {
            return (TextVariant)target.GetValue(VariantProperty);
        }

        public static void SetVariant(TextElement target, TextVariant value)
        {
            target.SetValue(VariantProperty, value);
        }
    }
}
