/*
 * An icon control whose only own state is the nullable IconName; the constructor loads its XAML
 * markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Weave.Wpf.Enums;

namespace Autodesk.Weave.Wpf.Controls
{
    /// <summary>
    /// Interaction logic for WeaveIcon.xaml
    /// </summary>
    public partial class WeaveIcon : Control
    {
        /// <summary>
        /// No default is given, so IconName starts as null, meaning no name is set.
        /// </summary>
        public static readonly DependencyProperty IconNameProperty =
            DependencyProperty.Register("IconName", typeof(WeaveIconName?), typeof(WeaveIcon));

        public WeaveIcon()
        {
            InitializeComponent();
        }

        public WeaveIconName? IconName
        {
            get { return (WeaveIconName?)GetValue(IconNameProperty); }
            set { SetValue(IconNameProperty, value); }
        }
    }
}
