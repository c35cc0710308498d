/*
 * Tracks whether the left mouse button is held on a ListBoxItem. Setting EnablePressed to true
 * subscribes three mouse handlers: button down sets IsPressed to true, and button up or the
 * pointer leaving the item sets it back to false. Setting EnablePressed to false detaches all
 * three handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class ListBoxItemProperties
    {
        /// <summary>
        /// No metadata is given, so the value defaults to false. The getter is public but the
        /// setter is internal, so outside code can read the state but cannot set it through these
        /// accessors.
        /// </summary>
        internal static readonly DependencyProperty IsPressedProperty =
            DependencyProperty.RegisterAttached("IsPressed", typeof(bool), typeof(ListBoxItemProperties));

        public static bool GetIsPressed(ListBoxItem target) => (bool) target.GetValue(IsPressedProperty);
        internal static void SetIsPressed(ListBoxItem target, bool value) => target.SetValue(IsPressedProperty, value);

        internal static readonly DependencyProperty EnablePressedProperty =
            DependencyProperty.RegisterAttached("EnablePressed", typeof(bool), typeof(ListBoxItemProperties),
                new FrameworkPropertyMetadata(false, EnablePressedPropertyChanged));

        internal static bool GetEnablePressed(ListBoxItem target) => (bool) target.GetValue(EnablePressedProperty);
        internal static void SetEnablePressed(ListBoxItem target, bool value) => target.SetValue(EnablePressedProperty, value);

        private static void EnablePressedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ListBoxItem item))
                return;

            if ((bool) e.NewValue)
            {
                // Removing each handler before adding it keeps a single subscription, even when
                // the property is set to true more than once.
                item.MouseLeave -= OnMouseLeave;
                item.MouseLeave += OnMouseLeave;

                item.PreviewMouseLeftButtonUp -= OnPreviewMouseLeftButtonUp;
                item.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;

                item.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
                item.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            }
            else
            {
                // Turning the feature off does not reset IsPressed, so an item that is disabled
                // while pressed keeps reporting true.
                item.MouseLeave -= OnMouseLeave;
                item.PreviewMouseLeftButtonUp -= OnPreviewMouseLeftButtonUp;
                item.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            }
        }

        private static void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (!(sender is ListBoxItem item))
                return;

            item.SetValue(IsPressedProperty, false);
        }

        private static void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is ListBoxItem item))
                return;

            item.SetValue(IsPressedProperty, false);
        }

        private static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is ListBoxItem item))
                return;

            item.SetValue(IsPressedProperty, true);
        }
    }
}
