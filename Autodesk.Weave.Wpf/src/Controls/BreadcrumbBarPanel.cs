/*
 * Lays breadcrumb buttons out left to right in one row. When they don't fit, it shows the first
 * button, a "more" button and as many trailing buttons as fit, and hides the rest. MeasureOverride
 * records each child's width, decides whether there is overflow and adds the more button as a
 * child. ArrangeOverride reads that state, so arranging depends on the measure that came before
 * it. Clicking the more button lists the hidden buttons in a context menu whose entries run each
 * button's Command.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Autodesk.Weave.Wpf.Controls
{
    public class BreadcrumbBarPanel : Panel
    {
        private const int DOT_BUTTONINDEX = -1;
        
        private double[] _columns;
        private bool _overflow;        
        private BreadcrumbBarItem _moreButton = new BreadcrumbBarItem(DOT_BUTTONINDEX);        
        private ContextMenu _contextMenu = new ContextMenu();
        private double _panelHeight = 24;

        public BreadcrumbBarPanel()
        {
            _moreButton.IconName = "MoreS";
            _moreButton.ContextMenu = _contextMenu;
            // Marks the right-button release as handled so right-click does not open the context
            // menu directly. The menu opens only through Click, which refills it first.
            _moreButton.MouseRightButtonUp += (sender, args) =>
            {
                args.Handled = true;
            };
            _moreButton.Click += (sender, args) =>
            {
                Utils.DemergeWeaveStylesDictionary(_contextMenu.Resources);
                Utils.MergeWeaveStylesDictionary(_contextMenu.Resources);
                _contextMenu.Items.Clear();
                // ArrangeOverride sets overflowed buttons to Hidden, while the more button is set
                // only to Visible or Collapsed, so the more button itself is never listed.
                foreach (var item in Children.OfType<BreadcrumbBarItem>().Where(x=>x.Visibility == Visibility.Hidden))
                {
                    MenuItem menuItem = new MenuItem()
                    {
                        Header = item.Content,
                        Tag = item
                    };
                    menuItem.Click +=  (o, eventArgs) =>
                    {
                        item.Command?.Execute(item.CommandParameter);
                    };
                    _contextMenu.Items.Add(menuItem);
                }
                _contextMenu.PlacementTarget = _moreButton;
                _contextMenu.Placement = PlacementMode.Bottom;
                // Shifts the menu left by half the button width, less 5: a button 24 wide gives
                // -12 + 5 = -7.
                _contextMenu.HorizontalOffset = -_moreButton.ActualWidth/2 + 5.0;
                _contextMenu.IsOpen = true;
            };
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            _overflow = false;
            _panelHeight = availableSize.Height;
            _columns = new double[Children.Count];
            // An unbounded side of an empty panel asks for nothing.
            if (_columns.Length == 0) return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width, double.IsInfinity(_panelHeight) ? 0 : _panelHeight);
            
            // Each child is measured within 300 by 300, so no column is wider than 300.
            var maxSize = new Size(300,300);            
            
            int i = 0;
            foreach (UIElement child in Children)
            {
                child.Measure(maxSize);
                // _columns was just created and is zero-filled, so this stores the child's desired
                // width.
                _columns[i] = (child.DesiredSize.Width < _columns[i]) ? _columns[i] : child.DesiredSize.Width;
                i++;
            }                        
            // An unbounded height takes the tallest child's.
            if (double.IsInfinity(_panelHeight)) _panelHeight = Children.OfType<UIElement>().Max(child => child.DesiredSize.Height);
            var sum = _columns.Sum();
            // Overflow needs more than two children because the first and last are kept. For
            // example, widths 100, 80 and 90 sum to 270, which overflows a panel 250 wide.
            if (availableSize.Width < sum && Children.Count > 2)                 
                _overflow = true;          

            if (_overflow && !Children.Contains(_moreButton))
            {
                Children.Add(_moreButton);
                _moreButton.Measure(maxSize);
            }            
            // The reported width is the full sum even when overflowing, and it leaves out the more
            // button.
            return new Size(sum, _panelHeight);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            double width;
            var offsetX = 0.0;            
            var everyBarItems = Children.OfType<UIElement>().ToArray();
            var buttons = everyBarItems.Except(new BreadcrumbBarItem[] {_moreButton}).ToArray();

            if (_overflow)
            {
                List<UIElement> visibleItems = new List<UIElement>() {buttons[0], _moreButton, buttons[buttons.Length-1] };
                // Middle buttons are tried only if the first, more and last buttons fit. They are
                // taken from the end and each is inserted at position 2, so the original order is
                // kept. With 250 available, 100 + 24 + 90 = 214 leaves no room for a middle button
                // 80 wide, so it is hidden.
                if (visibleItems.Sum(x => x.DesiredSize.Width) < arrangeSize.Width)
                    foreach (var child in buttons.Except(visibleItems).Reverse().ToArray())
                    {
                        if (visibleItems.Sum(x => x.DesiredSize.Width) + child.DesiredSize.Width > arrangeSize.Width)
                            break; // no more space
                        visibleItems.Insert(2, child); //just after Item1
                    }

                foreach (var child in buttons.Except(visibleItems))
                {
                    child.Visibility = Visibility.Hidden;
                }

                foreach (var child in visibleItems)
                {
                    width = child.DesiredSize.Width;
                    child.Visibility = Visibility.Visible;                    
                    child.Arrange(new Rect(offsetX, 0, width, _panelHeight));
                    offsetX += width;
                }
            }
            else
            {
                if (Children.Contains(_moreButton))
                {
                    // Collapsed rather than Hidden, which keeps it out of the context-menu list.
                    _moreButton.Visibility = Visibility.Collapsed;
                }
                // Each child's width is read at its own index, wherever the "more" button stands
                // among the children.
                foreach (var child in buttons)
                {
                    width = _columns[Children.IndexOf(child)];                    
                    child.Visibility = Visibility.Visible;                    
                    child.Arrange(new Rect(offsetX, 0, width, _panelHeight));
                    offsetX += width;                    
                }                
            }            
            return arrangeSize;
        }
    }
}
