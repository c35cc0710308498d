/*
 * A toggle button that exposes an optional icon name and a surface level, like IconButton, while
 * keeping its checked state.
 */
using Autodesk.Weave.Wpf.ElementProperties;
using Autodesk.Weave.Wpf.Enums;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Autodesk.Weave.Wpf.Controls
{
    public class IconToggleButton : ToggleButton
    {
        /// <summary>
        /// Null by default, meaning no icon is named.
        /// </summary>
        public static readonly DependencyProperty IconNameProperty = DependencyProperty.Register(
            nameof(IconName),
            typeof(WeaveIconName?),
            typeof(IconToggleButton),
            new PropertyMetadata(null, null));

        /// <summary>
        /// Attached registration with a default of Level100. The CLR wrapper reads and writes it on
        /// this control.
        /// </summary>
        public static readonly DependencyProperty SurfaceProperty = DependencyProperty.RegisterAttached(
            nameof(Surface),
            typeof(SurfaceLevel),
            typeof(IconToggleButton),
            new FrameworkPropertyMetadata(SurfaceLevel.Level100));

        public IconToggleButton() : base() { }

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
