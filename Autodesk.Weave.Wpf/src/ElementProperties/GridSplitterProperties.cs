/*
 * Stores an Orientation on a GridSplitter as a registered attached property with static Get and
 * Set accessors. No change callback is registered, so the value only matters where a style or
 * template reads it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class GridSplitterProperties
    {
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached("Orientation", typeof(Orientation), typeof(GridSplitterProperties),
                new FrameworkPropertyMetadata(Orientation.Vertical));

        public static Orientation GetOrientation(GridSplitter target)
        {
            return (Orientation) target.GetValue(OrientationProperty);
        }

        public static void SetOrientation(GridSplitter target, Orientation value)
        {
            target.SetValue(OrientationProperty, value);
        }
    }
}
