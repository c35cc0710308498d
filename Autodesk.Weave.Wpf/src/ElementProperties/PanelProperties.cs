/*
 * Attaches a Spacing value and a SurfaceLevel value to any Panel, each defaulting to its None
 * member. Neither property registers a change callback, so setting one only has an effect where a
 * style, template or other code reads it back. The accessors take Panel, so Grid, StackPanel and
 * other panels all accept them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class PanelProperties
    {
        public static readonly DependencyProperty SpacingProperty =
            DependencyProperty.RegisterAttached("Spacing", typeof(Spacing), typeof(PanelProperties),
                new FrameworkPropertyMetadata(Spacing.None));

        public static Spacing GetSpacing(Panel target) => (Spacing) target.GetValue(SpacingProperty);
        public static void SetSpacing(Panel target, Spacing value) => target.SetValue(SpacingProperty, value);

        public static readonly DependencyProperty SurfaceLevelProperty =
            DependencyProperty.RegisterAttached("SurfaceLevel", typeof(SurfaceLevel), typeof(PanelProperties),
                new FrameworkPropertyMetadata(SurfaceLevel.None));

        public static SurfaceLevel GetSurfaceLevel(Panel target) => (SurfaceLevel) target.GetValue(SurfaceLevelProperty);
        public static void SetSurfaceLevel(Panel target, SurfaceLevel value) => target.SetValue(SurfaceLevelProperty, value);
    }
}
