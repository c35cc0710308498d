/*
 * Attaches a MaximumLineWraps count to a MenuItem. With no metadata it defaults to zero, and
 * nothing here checks or reacts to the value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class MenuItemProperties
    {
        public static readonly DependencyProperty MaximumLineWrapsProperty =
            DependencyProperty.RegisterAttached("MaximumLineWraps", typeof(int), typeof(MenuItemProperties));

        public static void SetMaximumLineWraps(MenuItem element, int value) => element.SetValue(MaximumLineWrapsProperty, value);
        public static int GetMaximumLineWraps(MenuItem element) => (int)element.GetValue(MaximumLineWrapsProperty);
    }
}
