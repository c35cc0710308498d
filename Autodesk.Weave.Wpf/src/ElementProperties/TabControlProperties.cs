/*
 * Attaches three layout and styling values to a TabControl: the horizontal alignment of its tabs,
 * a TabControlVariant, and the SurfaceLevel of the tab panel. None registers a change callback, so
 * each value only takes effect where a style or template reads it back.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class TabControlProperties
    {
        /// <summary>
        /// Reuses the framework's HorizontalAlignment with a default of Stretch, so Left, Center
        /// and Right are the other accepted values.
        /// </summary>
        public static readonly DependencyProperty TabAlignmentProperty =
            DependencyProperty.RegisterAttached("TabAlignment", typeof(HorizontalAlignment), typeof(TabControlProperties),
                new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));

        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(TabControlVariant), typeof(TabControlProperties),
                new FrameworkPropertyMetadata(TabControlVariant.Underline));

        /// <summary>
        /// Unlike the PanelProperties surface level, which defaults to None, this one defaults to
        /// Level250.
        /// </summary>
        public static readonly DependencyProperty TabPanelSurfaceLevelProperty =
            DependencyProperty.RegisterAttached("TabPanelSurfaceLevel", typeof(SurfaceLevel),
                typeof(TabControlProperties),
                new FrameworkPropertyMetadata(SurfaceLevel.Level250));

        public static HorizontalAlignment GetTabAlignment(TabControl target) => (HorizontalAlignment)target.GetValue(TabAlignmentProperty);
        public static void SetTabAlignment(TabControl target, HorizontalAlignment value) => target.SetValue(TabAlignmentProperty, value);

        public static TabControlVariant GetVariant(TabControl target)
        {
            return (TabControlVariant) target.GetValue(VariantProperty);
        }

        public static void SetVariant(TabControl target, TabControlVariant value)
        {
            target.SetValue(VariantProperty, value);
        }

        public static SurfaceLevel GetTabPanelSurfaceLevel(TabControl target)
        {
            return (SurfaceLevel) target.GetValue(TabPanelSurfaceLevelProperty);
        }

        public static void SetTabPanelSurfaceLevel(TabControl target, SurfaceLevel value)
        {
            target.SetValue(TabPanelSurfaceLevelProperty, value);
        }

        /// <summary>
        /// Underline is the default set by VariantProperty, and Box is the only alternative.
        /// </summary>
        public enum TabControlVariant
        {
            Underline,
            Box
        }
    }
}
