/*
 * Adds a primary button and an expander button to the inherited MultiChoiceButton. The expander
 * toggles IsExpanded and anchors the context menu, while the primary button replays SelectedItem
 * by raising its Click and executing its Command. OnApplyTemplate sets SelectedItem to the first
 * item and hooks every MenuItem so that, while IsSynchronized is true, clicking it makes it the
 * selected item. Turning IsSynchronized off resets the selection to the first item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Autodesk.Weave.Wpf.Controls
{
    public class SplitButton : MultiChoiceButton
    {
        private Button _expanderButton;

        public enum SplitButtonVariant
        {
            Solid,
            Outline,
        }

        /// <summary>
        /// Defaults to Outline.
        /// </summary>
        public static readonly DependencyProperty VariantProperty =
           DependencyProperty.RegisterAttached("Variant", typeof(SplitButtonVariant), typeof(SplitButton), new FrameworkPropertyMetadata(SplitButtonVariant.Outline));

        public SplitButtonVariant Variant
        {
            get { return (SplitButtonVariant)GetValue(VariantProperty); }
            set { SetValue(VariantProperty, value); }
        }

        /// <summary>
        /// Defaults to true. The change callback acts only when the value turns false.
        /// </summary>
        public static readonly DependencyProperty IsSynchronizedProperty =
            DependencyProperty.RegisterAttached("IsSynchronized", typeof(bool), typeof(SplitButton), new FrameworkPropertyMetadata(true, OnIsSynchronizedChanged));

        public bool IsSynchronized
        {
            get { return (bool)GetValue(IsSynchronizedProperty); }
            set { SetValue(IsSynchronizedProperty, value); }
        }

        /// <summary>
        /// The item the primary button acts on. If it is not a MenuItem, a primary click does
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(SplitButton), new PropertyMetadata(null));
        public object SelectedItem
        {
            get
            {
                return GetValue(SelectedItemProperty);
            }
            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }

        /// <summary>
        /// Anchors the menu to the expander so it opens beside that button. Without an expander,
        /// the menu's placement target is left unchanged.
        /// </summary>
        protected override void SetContextMenuPlacementTarget(ContextMenu contextMenu)
        {
            if (_expanderButton != null)
            {
                contextMenu.PlacementTarget = _expanderButton;
            }
        }

        static SplitButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SplitButton), new FrameworkPropertyMetadata(typeof(SplitButton)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _expanderButton = GetTemplateChild("PART_SplitMenuButton") as Button;

            if (_expanderButton != null)
            {
                _expanderButton.Click += (object sender, RoutedEventArgs args) =>
                {
                    // Toggling IsExpanded is how the expander opens and closes the menu.
                    IsExpanded = !IsExpanded;
                };
                // Enter or Space on the expander moves focus to the first menu item.
                _expanderButton.PreviewKeyDown += OnPreviewKeyDown;
            }

            if (_button != null)
            {
                _button.Click += (object sender, RoutedEventArgs args) =>
                {
                    // Only MenuItem entries can act as the primary action: it raises the item's
                    // Click and then executes its command, both for the same press, and only while
                    // the item is enabled, which a command that cannot execute also turns off.
                    if (SelectedItem is MenuItem menuItem && menuItem.IsEnabled)
                    {
                        menuItem.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent, menuItem));

                        menuItem.Command?.Execute(menuItem.CommandParameter);
                    }
                };
            }

            // Needs a ContextMenu and at least one item. Otherwise SelectedItem is not defaulted
            // and no item is hooked.
            if (ContextMenu != null && Items != null && !Items.IsEmpty)
            {
                //set default setItem for the button
                SelectedItem = Items.GetItemAt(0);

                //register contextMenu.menuItem.Click event
                foreach (var item in Items)
                {
                    if (item is MenuItem menuItem)
                    {
                        // Each lambda captures its own menuItem, so a click selects exactly the
                        // item that was clicked. While IsSynchronized is false, clicks leave the
                        // selection unchanged.
                        menuItem.Click += (object sender, RoutedEventArgs args) =>
                        {
                            if (IsSynchronized)
                            {
                                SelectedItem = menuItem;
                            }
                        };
                    }
                }
            }

        }

        /// <summary>
        /// Turning the property off resets the selection to the first item. Turning it on leaves
        /// the selection as it is until the next item click.
        /// </summary>
        private static void OnIsSynchronizedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SplitButton splitButton && !splitButton.IsSynchronized)
            {
                SetDefaultMenuItem(splitButton);
            }
        }

        private static void SetDefaultMenuItem(SplitButton splitButton)
        {
            var items = splitButton?.Items;

            if (items is null || items.IsEmpty)
            {
                return;
            }

            // The selection changes only when the first item is a MenuItem and the primary button
            // part was found.
            if (!(items.GetItemAt(0) is MenuItem defaultMenuItem) || splitButton._button is null)
            {
                return;
            }

            splitButton.SelectedItem = defaultMenuItem;
        }

        /// <summary>
        /// The key event is not marked handled, so it continues to the expander after focus moves.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Space)
            {
                if (Items != null && !Items.IsEmpty)
                {
                    if (Items.GetItemAt(0) is MenuItem item)
                    {
                        item?.Focus();
                    }
                }
            }
        }
    }
}
