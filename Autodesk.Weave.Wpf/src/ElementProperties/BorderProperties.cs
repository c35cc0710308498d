/*
 * Attaches two values to a Border: a surface level and a surface corner radius size. Each has
 * typed get and set accessors. No change callbacks are registered, so setting a value only stores
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties;

public class BorderProperties
{
    /// <summary>
    /// A Border that never sets this property reads back SurfaceLevel.None.
    /// </summary>
    public static readonly DependencyProperty SurfaceLevelProperty =
        DependencyProperty.RegisterAttached("SurfaceLevel", typeof(SurfaceLevel), typeof(BorderProperties), new FrameworkPropertyMetadata(SurfaceLevel.None));
    public static SurfaceLevel GetSurfaceLevel(Border target) => (SurfaceLevel)target.GetValue(SurfaceLevelProperty);
    public static void SetSurfaceLevel(Border target, SurfaceLevel value) => target.SetValue(SurfaceLevelProperty, value);

    public static readonly DependencyProperty SurfaceBorderRadiusProperty =
        DependencyProperty.RegisterAttached("SurfaceBorderRadius", typeof(SurfaceBorderRadius), typeof(BorderProperties), new FrameworkPropertyMetadata(SurfaceBorderRadius.S));
    public static SurfaceBorderRadius GetSurfaceBorderRadius(Border target) => (SurfaceBorderRadius)target.GetValue(SurfaceBorderRadiusProperty);
    public static void SetSurfaceBorderRadius(Border target, SurfaceBorderRadius value) => target.SetValue(SurfaceBorderRadiusProperty, value);

    /// <summary>
    /// S is the registered default of SurfaceBorderRadiusProperty, so a Border that never sets the
    /// property reads back S.
    /// </summary>
    public enum SurfaceBorderRadius
    {
        S,
        M,
        L,
    }
}
