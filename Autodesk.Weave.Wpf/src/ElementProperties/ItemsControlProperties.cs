/*
 * Attaches a ScrollBarVariant to an ItemsControl, defaulting to Default. The property has no
 * change callback, so choosing WithBackground only has an effect where a style or template reads
 * the value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public static class ItemsControlProperties
    {
        public static readonly DependencyProperty ScrollBarVariantProperty =
            DependencyProperty.RegisterAttached("ScrollBarVariant", typeof(ScrollBarVariant),
                typeof(ItemsControlProperties), new FrameworkPropertyMetadata(ScrollBarVariant.Default));

        /// <summary>
        /// The accessors take an ItemsControl, so subclasses such as ListBox also accept the value.
        /// </summary>
        public static ScrollBarVariant GetScrollBarVariant(ItemsControl target)
        {
            return (ScrollBarVariant) target.GetValue(ScrollBarVariantProperty);
        }

        public static void SetScrollBarVariant(ItemsControl target, ScrollBarVariant value)
        {
            target.SetValue(ScrollBarVariantProperty, value);
        }

        public enum ScrollBarVariant
        {
            Default,
            WithBackground
        }
    }
}
