using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties.Internal
{
    /// <summary>
    /// Attached porpoerties that provides additional details to the context menu params
    /// </summary>
    internal class ContextMenuProperties
    {
        /// <summary>
        /// Identifies the IsContextMenuOpen dependency property.
        /// </summary>
        internal static readonly DependencyProperty IsContextMenuOpenProperty =
          DependencyProperty.RegisterAttached("IsContextMenuOpen", typeof(bool), typeof(ContextMenuProperties),
              new FrameworkPropertyMetadata(false, OnIsContextMenuOpenedChanged));

        /// <summary>
        /// Gets the IsContextMenuOpen attached property for the specified dependency object.
        /// </summary>
        internal static bool GetIsContextMenuOpen(FrameworkElement target)
        {
            return (bool)target.GetValue(IsContextMenuOpenProperty);
        }

        /// <summary>
        /// Sets the IsContextMenuOpen attached property for the specified dependency object.
        /// </summary>
        internal static void SetIsContextMenuOpen(FrameworkElement target, bool value)
        {
            target.SetValue(IsContextMenuOpenProperty, value);
        }

        /// <summary>
        /// Runs whenever the attached property's value changes on any element it is set on.
        /// </summary>
        private static void OnIsContextMenuOpenedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a ContextMenu is handled; on any other element the property is stored but has
            // no effect.
            if (d is ContextMenu contextMenu && e.NewValue is bool value)
            {
                // Alignment runs only on a change to true; setting false does nothing. Since the
                // callback fires only when the value changes, the menu must be reset to false
                // before a later true will align it again.
                if (!value || contextMenu.Items is null) return;
                Handlers.MenuItemHandlers.AlignMenuItems(contextMenu.Items);
            }
        }
    }
}
