namespace Autodesk.Weave.Wpf.Controls
{
    using static Autodesk.Weave.Wpf.ElementProperties.ButtonProperties;
    using Autodesk.Weave.Wpf.Enums;

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Implements the MultiChoiceButton Control.
    /// </summary>
    [TemplatePart(Name = "PART_Button", Type = typeof(Button))]
    [TemplatePart(Name = "PART_Menu", Type = typeof(ContextMenu))]
    public abstract class MultiChoiceButton : ItemsControl
    {
        /// <summary>
        /// The identifier of the dependency property that indicates the style of Content in the MultiChoiceButton.
        /// </summary>
        public static readonly DependencyProperty ContentTypeProperty = DependencyProperty.Register(
            nameof(ContentType),
            typeof(ButtonContentType),
            typeof(MultiChoiceButton),
            new FrameworkPropertyMetadata(ButtonContentType.IconLeft));

        /// <summary>
        /// The identifier of the dependency property that indicates specific icon.
        /// </summary>
        public static readonly DependencyProperty IconNameProperty = DependencyProperty.Register(
            nameof(IconName),
            typeof(WeaveIconName),
            typeof(MultiChoiceButton));

        /// <summary>
        /// The identifier of the dependency property that indicates icon image.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
            nameof(Image),
            typeof(Image),
            typeof(MultiChoiceButton));

        /// <summary>
        /// The identifier of the ClickEvent Routed Event.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent(
              name: nameof(Click),
              routingStrategy: RoutingStrategy.Bubble,
              handlerType: typeof(RoutedEventHandler),
              ownerType: typeof(MultiChoiceButton));

        /// <summary>
        /// The identifier of the dependency property that indicates if the context menu is currently expanded.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            nameof(IsExpanded),
            typeof(bool),
            typeof(MultiChoiceButton),
            new FrameworkPropertyMetadata(
                defaultValue: false,
                flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                propertyChangedCallback: OnIsExpandedPropertyChangedCallback));

        /// <summary>
        /// Internal reference for the control button.
        /// </summary>
        protected Button _button;

        /// <summary>
        /// Gets or sets determines how control Content items will be rendered.
        /// </summary>
        public ButtonContentType ContentType
        {
            get => (ButtonContentType)GetValue(ContentTypeProperty);
            set => SetValue(ContentTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets name of the icon.
        /// </summary>
        public WeaveIconName IconName
        {
            get => (WeaveIconName)GetValue(IconNameProperty);
            set => SetValue(IconNameProperty, value);
        }

        /// <summary>
        /// Gets or sets icon image.
        /// </summary>
        public Image Image
        {
            get => (Image)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        /// <summary>
        /// Occurs when the MultiChoiceButton is clicked.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add => AddHandler(ClickEvent, value);
            remove => RemoveHandler(ClickEvent, value);
        }

        /// <summary>
        /// Runs on every change of IsExpanded, opening or closing. It points the menu at the
        /// current template button so the menu opens next to it. It does nothing when there is no
        /// menu.
        /// </summary>
        private static void OnIsExpandedPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (dependencyObject is MultiChoiceButton multiChoiceButton && multiChoiceButton.ContextMenu != null)
            {
                multiChoiceButton.SetContextMenuPlacementTarget(multiChoiceButton.ContextMenu);
            }
        }

        /// <summary>
        /// Called when the ContextMenu needs the PlacementTarget to be set
        /// </summary>
        /// <param name="contextMenu">The menu to set the PlacementTarget for</param>
        protected virtual void SetContextMenuPlacementTarget(ContextMenu contextMenu)
        {
            // Before a template is applied there is no button, and the menu keeps whatever
            // PlacementTarget it already had.
            if (this._button != null)
            {
                contextMenu.PlacementTarget = this._button;
            }
        }

        /// <summary>
        /// Gets or sets an indication if the context menu is currently expanded.
        /// </summary>
        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        /// <summary>
        /// SetCurrentValue keeps any binding on IsExpanded, which binds two-way by default, instead
        /// of replacing it with a local value. This control's Click is raised with its own
        /// arguments, leaving the inner button's to finish their route, so Click fires even when no
        /// menu exists.
        /// </summary>
        protected void ButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.ContextMenu != null)
            {
                SetCurrentValue(IsExpandedProperty, true);
            }

            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Unhook the previous template's button first. Otherwise a re-applied template would
            // leave a handler on the old button or subscribe twice.
            if (this._button != null)
            {
                this._button.Click -= ButtonClick;
            }

            this._button = this.GetTemplateChild("PART_Button") as Button;

            if (this._button != null)
            {
                this._button.Click += ButtonClick;
            }

            // The menu comes from the template. Without PART_Menu it is null, and clicks raise
            // Click but never expand anything.
            this.ContextMenu = this.GetTemplateChild("PART_Menu") as ContextMenu;

            // Items are moved only when declared directly; with ItemsSource set nothing is copied.
            // A Visual can have only one parent, so each item is detached from this control before
            // it is added to the menu.
            if (this.ContextMenu != null && this.Items != null && this.ItemsSource == null)
            {
                foreach (object item in this.Items)
                {
                    this.TryRemoveVisualFromOldTree(item);
                    this.ContextMenu.Items.Add(item);
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            // Right-click is marked handled so the choice menu, held in ContextMenu, does not also
            // open as an ordinary context menu.
            base.OnMouseRightButtonUp(e);

            // stop the context menu from showing up
            e.Handled = true;
        }

        /// <summary>
        /// Items that are not Visuals are left alone. The logical parent is checked first and the
        /// visual parent is the fallback. The item is removed only when that parent is this
        /// control.
        /// </summary>
        protected void TryRemoveVisualFromOldTree(object item)
        {
            if (item is Visual visual)
            {
                FrameworkElement elementParent = (LogicalTreeHelper.GetParent(visual) as FrameworkElement) ??
                                                 (VisualTreeHelper.GetParent(visual) as FrameworkElement);

                if (Equals(this, elementParent))
                {
                    // remove child from logical and visual tree
                    this.RemoveLogicalChild(visual);
                    this.RemoveVisualChild(visual);
                }
            }
        }
    }
}
