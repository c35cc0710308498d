/*
 * Adjusts keyboard handling and icon alignment for menus. In a menu item, Space is re-raised as a
 * Return key-down. When a context menu or submenu opens, its items are split into groups at each
 * separator. Within a group, items without an icon are flagged to reserve extra space when other
 * items in that group show icons, and each separator is marked for whether it comes first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Weave.Wpf.ElementProperties;
using Autodesk.Weave.Wpf.ElementProperties.Internal;
using MenuItemProperties = Autodesk.Weave.Wpf.ElementProperties.Internal.MenuItemProperties;

namespace Autodesk.Weave.Wpf.Handlers;

public partial class MenuItemHandlers
{
    /// <summary>
    /// Space is turned into a synthetic Return KeyDown raised on the same item, and the original
    /// press is marked handled. Only KeyDown is raised, not PreviewKeyDown, so this handler does
    /// not run again for the synthetic key.
    /// </summary>
    private void OnMenuItemPreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Space) { return; }
        if (sender is not MenuItem element) { return; }
        var args = new KeyEventArgs(Keyboard.PrimaryDevice, PresentationSource.FromVisual(element), 0, Key.Return)
        {
            RoutedEvent = Keyboard.KeyDownEvent
        };
        element.RaiseEvent(args);
        e.Handled = true;
    }

    private void OnContextMenuOpened(object sender, RoutedEventArgs e)
    {
        // Opened events from nested menus bubble up through their parents; comparing with
        // OriginalSource limits alignment to the menu that actually opened.
        if (sender != e.OriginalSource) { return; }
        if (sender is not ContextMenu contextMenu) { return; }
        AlignMenuItems(contextMenu.Items);
    }
    private void OnSubmenuOpened(object sender, RoutedEventArgs e)
    {
        if (sender != e.OriginalSource) { return; }
        if (sender is not MenuItem submenu) { return; }
        AlignMenuItems(submenu.Items);
    }
    internal static void AlignMenuItems(ItemCollection? items)
    {
        if (items == null) { return; }
        // With fewer than two items there is nothing to align against.
        if (items.Count < 2) { return; }
        List<List<MenuItem>> groups = [];
        // For each group this holds two flags: whether any non-checkable item has an icon, and
        // whether any checkable item has an icon.
        Dictionary<List<MenuItem>, (bool, bool)> requirements = [];
        foreach (var item in items)
        {
            var separatorReset = false;
            if (item is Separator separator)
            {
                separatorReset = true;
                // groups is empty only when the separator is the very first item, so only a
                // leading separator is marked as first.
                if (groups.Count == 0)
                {
                    SeparatorProperties.SetIsFirstOne(separator, true);
                }
                else
                {
                    SeparatorProperties.SetIsFirstOne(separator, false);
                }
            }
            // Each separator starts a new group. Example: Cut, Copy, Separator, Wrap gives the
            // groups [Cut, Copy] and [Wrap]; the separator itself is not added.
            if (groups.Count == 0 || separatorReset)
            {
                var newGroup = new List<MenuItem>();
                requirements.Add(newGroup, (false, false));
                groups.Add(newGroup);
            }
            var lastGroup = groups.Last();
            if (lastGroup == null) { continue; }
            if (item is not MenuItem menuItem) { continue; }
            lastGroup.Add(menuItem);
            // The flag is cleared on every opening, so values left over from an earlier opening do
            // not persist.
            MenuItemProperties.SetIsExtraSpaceRequired(menuItem, false);
            var current = requirements[lastGroup];
            var hasIconButNotCheckbox = current.Item1;
            var hasIconOnCheckbox = current.Item2;
            if (!menuItem.IsCheckable && menuItem.Icon != null && !hasIconButNotCheckbox)
            {
                hasIconButNotCheckbox = true;
            }
            else if (menuItem.IsCheckable && menuItem.Icon != null && !hasIconOnCheckbox)
            {
                hasIconOnCheckbox = true;
            }
            requirements[lastGroup] = (hasIconButNotCheckbox, hasIconOnCheckbox);
        }
        foreach (var group in groups)
        {
            var requirement = requirements[group];
            var hasIconButNotCheckbox = requirement.Item1;
            var hasIconOnCheckbox = requirement.Item2;
            if (hasIconButNotCheckbox || hasIconOnCheckbox)
            {
                foreach (var menuItem in group)
                {
                    // Example: in the group [Cut with an icon, Paste without, Wrap checkable
                    // without], both Paste and Wrap are flagged. In the group [A checkable with an
                    // icon, B checkable without, C plain without], only B is flagged.
                    if (menuItem.Icon == null && (hasIconButNotCheckbox || (menuItem.IsCheckable && hasIconOnCheckbox)))
                    {
                        MenuItemProperties.SetIsExtraSpaceRequired(menuItem, true);
                    }
                }
            }
        }
    }
}
