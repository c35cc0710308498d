/*
 * Attaches a Checkmark flag, false by default, to a ListBox. No change callback is registered, so
 * the flag only matters where a style or template reads it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class ListBoxProperties
    {
        public static bool GetCheckmark(ListBox target) => (bool) target.GetValue(CheckmarkProperty);

        public static void SetCheckmark(ListBox target, bool value) => target.SetValue(CheckmarkProperty, value);

        public static readonly DependencyProperty CheckmarkProperty =
            DependencyProperty.RegisterAttached("Checkmark", typeof(bool), typeof(ListBoxProperties),
                new FrameworkPropertyMetadata(false));
    }
}
