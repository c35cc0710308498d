/*
 * Attached properties for TreeView and TreeViewItem: indicator style, row height and indent step,
 * a guideline switch, and an internal hierarchy number and last-item height. For tree elements,
 * coercion raises row height and indent step to at least 24. When ShowGuidelines turns on for a
 * TreeViewItem, the item checks whether it shows its parent's last data item; if so, it binds the
 * parent's LastItemHeight to its own ActualHeight. It repeats this check on every DataContext
 * change, so the binding follows whichever container currently shows the last item. When the check
 * fails for the container that owns the binding, the binding is cleared and LastItemHeight returns
 * to NaN.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class TreeViewProperties
    {
        public enum TreeViewIndicator
        {
            Operator,
            Caret
        }

        /// <summary>
        /// Defaults to -1. Only internal code sets it, while GetTheHierarchyNumber gives public
        /// read-only access for a TreeViewItem.
        /// </summary>
        internal static readonly DependencyProperty HierarchyNumberProperty =
            DependencyProperty.RegisterAttached("HierarchyNumber", typeof(int), typeof(TreeViewProperties),
                new FrameworkPropertyMetadata(-1));

        public static readonly DependencyProperty IndicatorProperty =
            DependencyProperty.RegisterAttached("Indicator", typeof(TreeViewIndicator), typeof(TreeViewProperties),
                new FrameworkPropertyMetadata(TreeViewIndicator.Caret));

        /// <summary>
        /// The coerce callback is the third metadata argument; there is no change callback.
        /// </summary>
        public static readonly DependencyProperty RowHeightProperty =
            DependencyProperty.RegisterAttached("RowHeight", typeof(double), typeof(TreeViewProperties), new FrameworkPropertyMetadata(0d, null, RowHeightCoerceValue));

        public static readonly DependencyProperty RowIndentStepProperty =
            DependencyProperty.RegisterAttached("RowIndentStep", typeof(double), typeof(TreeViewProperties), new FrameworkPropertyMetadata(24d, null, RowIndentStepCoerceValue));

        /// <summary>
        /// NaN means no last-item height is known. SubmitLastItemHeight sets the value through a
        /// binding and clears it again.
        /// </summary>
        internal static readonly DependencyProperty LastItemHeightProperty =
            DependencyProperty.RegisterAttached("LastItemHeight", typeof(double), typeof(TreeViewProperties), new FrameworkPropertyMetadata(double.NaN));

        /// <summary>
        /// The change callback acts only on TreeViewItem targets. The property is not registered as
        /// inherited, so a value set on a TreeView does not reach its items through this
        /// registration.
        /// </summary>
        public static readonly DependencyProperty ShowGuidelinesProperty =
            DependencyProperty.RegisterAttached("ShowGuidelines", typeof(bool), typeof(TreeViewProperties), new FrameworkPropertyMetadata(false, ShowGuidelinesPropertyChanged));

        internal static int GetHierarchyNumber(ItemsControl target)
        {
            return (int)target.GetValue(HierarchyNumberProperty);
        }

        internal static void SetHierarchyNumber(ItemsControl target, int value)
        {
            target.SetValue(HierarchyNumberProperty, value);
        }

        public static int GetTheHierarchyNumber(TreeViewItem target)
        {
            return (int)target.GetValue(HierarchyNumberProperty);
        }

        public static TreeViewIndicator GetIndicator(FrameworkElement target)
        {
            return (TreeViewIndicator)target.GetValue(IndicatorProperty);
        }

        public static void SetIndicator(FrameworkElement target, TreeViewIndicator value)
        {
            target.SetValue(IndicatorProperty, value);
        }

        public static double GetRowHeight(ItemsControl target)
        {
            return (double)target.GetValue(RowHeightProperty);
        }

        public static void SetRowHeight(ItemsControl target, double value)
        {
            target.SetValue(RowHeightProperty, value);
        }

        /// <summary>
        /// The 24 minimum applies only to TreeView and TreeViewItem. For example, 16 set on a
        /// TreeViewItem reads back as 24 and 30 stays 30, while 16 set on a ListBox stays 16. NaN
        /// compares false with 24 and passes through unchanged.
        /// </summary>
        private static object RowHeightCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is TreeView || d is TreeViewItem)
            {
                if ((double)baseValue < 24d)
                {
                    return 24d;
                }
            }

            return baseValue;
        }

        public static double GetRowIndentStep(ItemsControl target)
        {
            return (double)target.GetValue(RowIndentStepProperty);
        }

        public static void SetRowIndentStep(ItemsControl target, double value)
        {
            target.SetValue(RowIndentStepProperty, value);
        }

        /// <summary>
        /// Same rule as RowHeightCoerceValue. For tree elements, steps below the default of 24
        /// become 24.
        /// </summary>
        private static object RowIndentStepCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is TreeView || d is TreeViewItem)
            {
                if ((double)baseValue < 24d)
                {
                    return 24d;
                }
            }

            return baseValue;
        }

        internal static double GetLastItemHeight(ItemsControl target)
        {
            return (double)target.GetValue(LastItemHeightProperty);
        }

        internal static void SetLastItemHeight(ItemsControl target, double value)
        {
            target.SetValue(LastItemHeightProperty, value);
        }

        public static bool GetShowGuidelines(TreeView target)
        {
            return (bool)target.GetValue(ShowGuidelinesProperty);
        }

        public static void SetShowGuidelines(TreeView target, bool value)
        {
            target.SetValue(ShowGuidelinesProperty, value);
        }

        /// <summary>
        /// Turning the flag on runs the last-item check at once and again on each DataContext
        /// change. Turning it off only detaches the handler; it leaves any binding already placed
        /// on the parent.
        /// </summary>
        private static void ShowGuidelinesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TreeViewItem tvi))
            {
                return;
            }

            if ((bool)e.NewValue)
            {
                SubmitLastItemHeight(tvi);

                tvi.DataContextChanged -= OnDataContextChanged;
                tvi.DataContextChanged += OnDataContextChanged;
            }
            else
            {
                tvi.DataContextChanged -= OnDataContextChanged;
            }
        }

        /// <summary>
        /// DataContext changes when a container is reused for another item, which can give it the
        /// last position or take it away.
        /// </summary>
        private static void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is TreeViewItem tvi))
            {
                return;
            }

            SubmitLastItemHeight(tvi);
        }

        private static void SubmitLastItemHeight(TreeViewItem target)
        {
            // The parent is the ItemsControl that generated this container. A container not
            // produced by one has no parent, and nothing is changed.
            var parent = ItemsControl.ItemsControlFromItemContainer(target);
            if (parent == null)
            {
                return;
            }

            // haveBinding is true only if the parent's LastItemHeight is bound to this very
            // container's ActualHeight. A binding to another container counts as false.
            var bindingExpressionBase = BindingOperations.GetBinding(parent, LastItemHeightProperty);
            var haveBinding = false;
            if (target == bindingExpressionBase?.Source)
            {
                if (bindingExpressionBase?.Path?.Path == nameof(target.ActualHeight))
                {
                    haveBinding = true;
                }
            }

            var items = parent.Items;
            var count = items?.Count ?? 0;
            // Compares the container's DataContext with the parent's final item using the object
            // == operator. For example, with items A, B and C, the container showing C binds,
            // while the containers for A and B take the else branch.
            if (count > 0 && target.DataContext != null && items[count - 1] == target.DataContext)
            {
                if (!haveBinding)
                {
                    // One-way, so the parent follows this container's height as it changes. Any
                    // binding the parent had to another container is replaced.
                    parent.SetBinding(LastItemHeightProperty, new Binding(nameof(target.ActualHeight))
                    {
                        Source = target,
                        Mode = BindingMode.OneWay
                    });
                }
            }
            else
            {
                if (haveBinding)
                {
                    BindingOperations.ClearBinding(parent, LastItemHeightProperty);
                    // ClearValue after ClearBinding drops any remaining local value, so the
                    // property falls back to its NaN default.
                    parent.ClearValue(LastItemHeightProperty);
                }
            }
        }
    }
}
