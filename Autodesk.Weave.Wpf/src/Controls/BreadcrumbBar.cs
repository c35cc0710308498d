/*
 * Shows a breadcrumb trail. Each item, taken from ItemsSource or else Items, becomes a
 * BreadcrumbBarItem that carries its position; these go into the template's PART_Panel, and the
 * last one is flagged IsLast. The panel is rebuilt whenever the template is applied or the items
 * change. Clicks come back through TemplateButtonCommand, which raises the bubbling ItemClicked
 * event and then runs Command.
 */
using Autodesk.Weave.Wpf.Commands;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Autodesk.Weave.Wpf.Controls
{
    [TemplatePart(Name = "PART_Panel", Type = typeof(BreadcrumbBarPanel))]
    public class BreadcrumbBar : ItemsControl
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(BreadcrumbBar), new PropertyMetadata(null)
        );

        /// <summary>
        /// Read-only from outside: the getter is public, but the value is set once in the
        /// constructor to a command that forwards to OnTemplateButtonClick.
        /// </summary>
        public static readonly DependencyProperty TemplateButtonCommandProperty = DependencyProperty.Register(
            "TemplateButtonCommand", typeof(IRelayCommand), typeof(BreadcrumbBar), new PropertyMetadata(null)
        );

        public static readonly RoutedEvent ItemClickedEvent = EventManager.RegisterRoutedEvent(
            "ItemClicked", RoutingStrategy.Bubble,
            typeof(TypedEventHandler<BreadcrumbBar, BreadcrumbBarItemClickedEventArgs>), typeof(BreadcrumbBar)
        );

        public IRelayCommand TemplateButtonCommand => (IRelayCommand)GetValue(TemplateButtonCommandProperty);

        [Bindable(true)]
        [Category("Action")]
        [Localizability(LocalizationCategory.NeverLocalize)]
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public event TypedEventHandler<BreadcrumbBar, BreadcrumbBarItemClickedEventArgs> ItemClicked
        {
            add { AddHandler(ItemClickedEvent, value); }
            remove { RemoveHandler(ItemClickedEvent, value); }
        }

        public BreadcrumbBar() : base()
        {
            SetValue(TemplateButtonCommandProperty, new RelayCommand<object>(OnTemplateButtonClick));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // PART_Panel exists only once a template is applied, so items added before that are
            // built into the panel here.
            UpdateItemsSource();
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            // Any change, whatever its kind, clears and rebuilds all item buttons, so their
            // indexes run 0..n-1 in the current order.
            UpdateItemsSource();
        }

        private void UpdateItemsSource()
        {
            if (!(GetTemplateChild("PART_Panel") is BreadcrumbBarPanel barPanel)) return;
            barPanel.Children.Clear();
            int index = 0;
            var itemSource = ItemsSource ?? Items;
            if (itemSource == null) return;
            foreach (var item in itemSource)
            {
                barPanel.Children.Add(
                    new BreadcrumbBarItem(index)
                    {
                        Content = item
                    }
                );
                index++;
            }
            // Only the final button is marked IsLast. The others keep the default false because
            // every button is newly created.
            if (barPanel.Children.Count>0) ((BreadcrumbBarItem)barPanel.Children[barPanel.Children.Count-1]).IsLast = true;
        }

        private void OnTemplateButtonClick(object obj)
        {
            if(!(obj is BreadcrumbBarItem item)) return;
            // The panel's overflow button is created with index -1, so clicks on it stop here.
            if (item.Index < 0) return;
            var clickedEventArgs = new BreadcrumbBarItemClickedEventArgs(ItemClickedEvent, this, item.Content, item.Index);
            // The event is raised before Command runs, and it carries the item's content rather
            // than the button.
            RaiseEvent(clickedEventArgs);
            // The command runs once: with the item, or with null when it does not take the item.
            if(Command?.CanExecute(item) == true) Command.Execute(item);
            else if(Command?.CanExecute(null) == true) Command.Execute(null);
        }
    }
}
