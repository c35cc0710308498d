/*
 * A button that exposes an optional icon name and a surface level as dependency properties.
 */
using Autodesk.Weave.Wpf.ElementProperties;
using Autodesk.Weave.Wpf.Enums;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.Controls
{
    public class IconButton : Button
    {
        /// <summary>
        /// Nullable with a default of null, so a button can have no icon.
        /// </summary>
        public static readonly DependencyProperty IconNameProperty = DependencyProperty.Register(
            nameof(IconName),
            typeof(WeaveIconName?),
            typeof(IconButton),
            new PropertyMetadata(null, null));

        /// <summary>
        /// Registered as attached with a default of Level100, so it can also be set on other
        /// elements.
        /// </summary>
        public static readonly DependencyProperty SurfaceProperty = DependencyProperty.RegisterAttached(
            nameof(Surface),
            typeof(SurfaceLevel),
            typeof(IconButton),
            new FrameworkPropertyMetadata(SurfaceLevel.Level100));

        public IconButton() : base() { }

        public WeaveIconName? IconName
        {
            get => (WeaveIconName?)GetValue(IconNameProperty);
            set => SetValue(IconNameProperty, value);
        }

        public SurfaceLevel Surface
        {
            get => (SurfaceLevel)GetValue(SurfaceProperty);
            set => SetValue(SurfaceProperty, value);
        }
    }
}
