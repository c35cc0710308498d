/*
 * Opens the ContextMenu held in a button's Tag, placed to the right of the button. The button's
 * IsExpanded attached property is set while the menu is open, and a one-shot Closed handler clears
 * it again.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Weave.Wpf.ElementProperties;

namespace Autodesk.Weave.Wpf.Handlers;

public partial class TileHandlers
{
    private void ContextMenuButton_Click(object sender, RoutedEventArgs e)
    {
        // Clicks while the menu is already visible are ignored, so no second Closed handler is
        // attached.
        if (sender is not Button button || button.Tag is not ContextMenu contextMenu || contextMenu.IsVisible ) { return; }

        contextMenu.PlacementTarget = button;
        contextMenu.HorizontalOffset = -3;
        contextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
        // The Closed handler and the IsExpanded flag are both set before IsOpen, so the button
        // already shows as expanded when the menu appears.
        AttachContextMenuClosedHandler(button, contextMenu);
        ButtonProperties.SetIsExpanded(button, true);
        contextMenu.IsOpen = true;
    }
    private static void AttachContextMenuClosedHandler(Button button, ContextMenu contextMenu)
    {
        void OnContextMenuClosed(object s, RoutedEventArgs args)
        {
            ButtonProperties.SetIsExpanded(button, false);
            // The handler removes itself, so each opening adds exactly one handler and it runs
            // only once.
            contextMenu.Closed -= OnContextMenuClosed;
        }
        contextMenu.Closed += OnContextMenuClosed;
    }
}
