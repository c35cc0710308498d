/*
 * Border that shows one named icon, drawn as a Path inside it. Setting either IconName or Fill
 * rebuilds the child from scratch. The name is looked up in the shared icon dictionary, which
 * supplies geometry and size. The child is removed whenever the icon cannot be drawn.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Autodesk.Weave.Wpf.Descriptors;

namespace Autodesk.Weave.Wpf.Controls.Internal
{
    internal class IconControl : Border
    {
        public static readonly DependencyProperty IconNameProperty =
            DependencyProperty.Register("IconName", typeof(string), typeof(IconControl), new PropertyMetadata(string.Empty, OnPropertyChanged));

        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(IconControl), new PropertyMetadata(null, OnPropertyChanged));

        public string IconName
        {
            get { return (string)GetValue(IconNameProperty); }
            set { SetValue(IconNameProperty, value); }
        }

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IconControl c = d as IconControl;
            if (c == null)
            {
                return;
            }

            // The icon is cleared rather than drawn when there is no brush, no name, or a name
            // missing from the dictionary. Setting IconName first and Fill later therefore shows
            // nothing until both are present.
            if (c.Fill == null || (string.IsNullOrEmpty(c.IconName) || !ResourceDictionaries.Icons.Contains(c.IconName)))
            {
                c.Child = null;
                return;
            }

            IconDescriptor descriptor = ResourceDictionaries.Icons[c.IconName] as IconDescriptor;

            // A new Path replaces the old one on every change. It is centred at the descriptor's
            // fixed size, so a larger Border does not stretch the icon.
            c.Child = new Path
            {
                Data = descriptor.PathData,
                Width = descriptor.Width,
                Height = descriptor.Height,
                Fill = c.Fill,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
        }
    }
}
