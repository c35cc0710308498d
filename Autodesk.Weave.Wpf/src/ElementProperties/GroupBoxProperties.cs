/*
 * Attaches a Variant choice to a GroupBox as an attached property whose default is Default. The
 * Get and Set accessors only read and write the value, and no callback reacts when it changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public static class GroupBoxProperties
    {
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(Variant), typeof(GroupBoxProperties),
                new FrameworkPropertyMetadata(Variant.Default));

        public static Variant GetVariant(GroupBox target)
        {
            return (Variant) target.GetValue(VariantProperty);
        }

        public static void SetVariant(GroupBox target, Variant value)
        {
            target.SetValue(VariantProperty, value);
        }

        public enum Variant
        {
            Default,
            Nested
        }
    }
}
