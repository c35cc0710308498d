/*
 * Attached properties that a DataGrid's styles and code can set or read: a check-all state for a
 * header checkbox, pressed flags for rows and cells, an editing flag that draws a halo, and a
 * switch that restyles columns. Setting CellInEditing on a DataGridCell adds a HaloAdorner around
 * the cell's first Border when true and removes one when false. Setting
 * InstallInitializedEventHandler to true hooks the grid's Initialized event. That event swaps
 * stock default column element styles for the ones in Styles, and keeps doing so for columns added
 * later. The pressed and check-all properties have no callbacks and only hold state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Autodesk.Weave.Wpf.Controls.Internal;
using Autodesk.Weave.Wpf.Handlers;

namespace Autodesk.Weave.Wpf.ElementProperties.Internal
{
    internal class DataGridProperties
    {
        #region Add checkbox to column header
        /// <summary>
        /// DependencyProperty for the check all state.
        /// </summary>
        public static readonly DependencyProperty IsCheckedAllProperty = DependencyProperty.RegisterAttached(
            "IsCheckedAll", typeof(CheckAllState), typeof(DataGridProperties), new PropertyMetadata(CheckAllState.UncheckedAll));

        /// <summary>
        /// Gets the check all state.
        /// </summary>
        public static CheckAllState GetIsCheckedAll(DependencyObject obj)
        {
            return (CheckAllState)obj.GetValue(IsCheckedAllProperty);
        }

        /// <summary>
        /// Sets the check all state.
        /// </summary>
        public static void SetIsCheckedAll(DependencyObject obj, CheckAllState value)
        {
            obj.SetValue(IsCheckedAllProperty, value);
        }
        #endregion

        #region Flag whether or not the cell is editing
        /// <summary>
        /// Dependency Property for CellInEditing flag.
        /// </summary>
        public static readonly DependencyProperty CellInEditingProperty = DependencyProperty.RegisterAttached(
            "CellInEditing", typeof(bool), typeof(DataGridProperties), new PropertyMetadata(false, OnDataGridCellBeginEdit));

        /// <summary>
        /// Gets the CellInEditing flag value.
        /// </summary>
        public static bool GetCellInEditing(DependencyObject obj)
        {
            return (bool)obj.GetValue(CellInEditingProperty);
        }

        /// <summary>
        /// Sets the CellInEditing flag value.
        /// </summary>
        public static void SetCellInEditing(DependencyObject obj, bool value)
        {
            obj.SetValue(CellInEditingProperty, value);
        }
        #endregion

        /// <summary>
        /// Dependency Property for IsDataGridRowPressed flag.
        /// </summary>
        public static readonly DependencyProperty IsDataGridRowPressedProperty = DependencyProperty.RegisterAttached(
            "IsDataGridRowPressed", typeof(bool), typeof(DataGridProperties), new PropertyMetadata(false));

        /// <summary>
        /// Gets the IsDataGridRowPressed flag value.
        /// </summary>
        public static bool GetIsDataGridRowPressed(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDataGridRowPressedProperty);
        }

        /// <summary>
        /// Sets the IsDataGridRowPressed flag value.
        /// </summary>
        public static void SetIsDataGridRowPressed(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDataGridRowPressedProperty, value);
        }

        /// <summary>
        /// Dependency Property for IsFirstDataGridCellPressed flag.
        /// </summary>
        public static readonly DependencyProperty IsFirstDataGridCellPressedProperty = DependencyProperty.RegisterAttached(
            "IsFirstDataGridCellPressed", typeof(bool), typeof(DataGridProperties), new PropertyMetadata(false));

        /// <summary>
        /// Gets the IsFirstDataGridCellPressed flag value.
        /// </summary>
        public static bool GetIsFirstDataGridCellPressed(DataGridCell target)
        {
            return (bool)target.GetValue(IsFirstDataGridCellPressedProperty);
        }

        /// <summary>
        /// Sets the IsFirstDataGridCellPressed flag value.
        /// </summary>
        public static void SetIsFirstDataGridCellPressed(DataGridCell target, bool value)
        {
            target.SetValue(IsFirstDataGridCellPressedProperty, value);
        }

        /// <summary>
        /// Dependency Property for IsDataGridCellPressed flag.
        /// </summary>
        public static readonly DependencyProperty IsDataGridCellPressedProperty = DependencyProperty.RegisterAttached(
            "IsDataGridCellPressed", typeof(bool), typeof(DataGridProperties), new PropertyMetadata(false));

        /// <summary>
        /// Gets the IsDataGridCellPressed flag value.
        /// </summary>
        public static bool GetIsDataGridCellPressed(DataGridCell target)
        {
            return (bool)target.GetValue(IsDataGridCellPressedProperty);
        }

        /// <summary>
        /// Sets the IsDataGridCellPressed flag value.
        /// </summary>
        public static void SetIsDataGridCellPressed(DataGridCell target, bool value)
        {
            target.SetValue(IsDataGridCellPressedProperty, value);
        }

        /// <summary>
        /// Nothing happens if d is not a DataGridCell, if no adorner layer sits above the cell, or
        /// if the cell contains no Border.
        /// </summary>
        private static void OnDataGridCellBeginEdit(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as DataGridCell;
            if (element != null)
            {
                var adornerLayer = AdornerLayer.GetAdornerLayer(element);
                // The first Border returned is the halo target both when adding and when removing,
                // so both branches must resolve to the same element.
                var borders = DataGridUtils.GetChildObjects<Border>(element, typeof(Border));

                if (adornerLayer != null && borders != null && borders.Count > 0)
                {
                    var border = borders[0];
                    if ((bool)e.NewValue)
                    {
                        var adorner = new HaloAdorner(border);
                        // FindResource searches up the element tree and then application
                        // resources, and throws if the key is missing. The cast throws if the
                        // resource is not a SolidColorBrush.
                        adorner.HaloColor = (SolidColorBrush)element.FindResource("JalranixComponentInputBorderBottomColorFocus");
                        adorner.HaloOpacity = 0.6;
                        adorner.HaloPlacement = HaloPlacement.Around;
                        adorner.HaloWidth = 2.0;
                        adornerLayer.Add(adorner);
                    }
                    else
                    {
                        // Null when no halo was added, as when editing began outside a visual tree.
                        var adorners = adornerLayer.GetAdorners(border);
                        if (adorners != null)
                        {
                            // Only the first adorner on the border is removed. Since one halo is
                            // added per change to true, that is normally the one added above.
                            adornerLayer.Remove(adorners[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dependency Property for InitializedEventHandler flag
        /// </summary>
        public static readonly DependencyProperty InstallInitializedEventHandlerProperty =
            DependencyProperty.RegisterAttached("InstallInitializedEventHandler", typeof(bool), typeof(DataGridProperties),
                new PropertyMetadata(false, OnInitializedHandlerChanged));

        /// <summary>
        /// Gets the InstallInitializedEventHandler flag value.
        /// </summary>
        public static bool GetInstallInitializedEventHandler(DataGrid target)
        {
            return (bool)target.GetValue(InstallInitializedEventHandlerProperty);
        }

        /// <summary>
        /// Sets the InstallInitializedEventHandler flag value.
        /// </summary>
        public static void SetInstallInitializedEventHandler(DataGrid target, bool value)
        {
            target.SetValue(InstallInitializedEventHandlerProperty, value);
        }

        /// <summary>
        /// Add hander to fire when date grid initializes.
        /// </summary>
        private static void OnInitializedHandlerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Detaching first means a repeated true never stacks handlers, and false leaves the
            // grid with none.
            if (d is FrameworkElement element)
            {
                element.Initialized -= OnDataGridInitialized;
                if ((bool)e.NewValue)
                {
                    element.Initialized += OnDataGridInitialized;
                }
            }
        }

        /// <summary>
        /// Fires when data grid initialized, then assign default style for column.
        /// </summary>
        private static void OnDataGridInitialized(object sender, System.EventArgs e)
        {
            var grid = sender as DataGrid;
            if (grid != null)
            {
                if (grid.Columns == null)
                {
                    return;
                }

                ApplyStylesToColumns(grid.Columns);

                // Remove-then-add keeps exactly one subscription even if this runs more than once
                // for the same collection.
                grid.Columns.CollectionChanged -= OnColumnsCollectionChanged;
                grid.Columns.CollectionChanged += OnColumnsCollectionChanged;
            }
        }

        private static void OnColumnsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Replace carry new columns. Remove, Move and Reset change no styles.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add
                || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                ApplyStylesToColumns(e.NewItems.Cast<DataGridColumn>());
            }
        }

        /// <summary>
        /// Null entries are passed through and skipped inside ApplyStylesToColumn.
        /// </summary>
        private static void ApplyStylesToColumns(IEnumerable<DataGridColumn> columns)
        {
            foreach (var column in columns)
            {
                ApplyStylesToColumn(column);
            }
        }

        /// <summary>
        /// A style is replaced only while it still equals the column class's stock default, so a
        /// style the column set itself is kept. The element style and the editing style are checked
        /// separately. For example, a text column with its own ElementStyle keeps it, but still
        /// gets Styles.DataGridTextColumnEditingElementStyle.
        /// </summary>
        private static void ApplyStylesToColumn(DataGridColumn column)
        {
            if (column == null)
            {
                return;
            }

            if (column is DataGridCheckBoxColumn gridCheckBoxColumn)
            {
                if (gridCheckBoxColumn.ElementStyle == DataGridCheckBoxColumn.DefaultElementStyle)
                {
                    gridCheckBoxColumn.ElementStyle = Styles.DataGridCheckBoxColumnElementStyle;
                }
                if (gridCheckBoxColumn.EditingElementStyle == DataGridCheckBoxColumn.DefaultEditingElementStyle)
                {
                    gridCheckBoxColumn.EditingElementStyle = Styles.DataGridCheckBoxColumnEditingElementStyle;
                }
            }

            if (column is DataGridComboBoxColumn gridComboBoxColumn)
            {
                if (gridComboBoxColumn.ElementStyle == DataGridComboBoxColumn.DefaultElementStyle)
                {
                    gridComboBoxColumn.ElementStyle = Styles.DataGridComboBoxColumnElementStyle;
                }
                if (gridComboBoxColumn.EditingElementStyle == DataGridComboBoxColumn.DefaultEditingElementStyle)
                {
                    gridComboBoxColumn.EditingElementStyle = Styles.DataGridComboBoxColumnEditingElementStyle;
                }
            }

            if (column is DataGridTextColumn gridTextColumn)
            {
                if (gridTextColumn.ElementStyle == DataGridTextColumn.DefaultElementStyle)
                {
                    gridTextColumn.ElementStyle = Styles.DataGridTextColumnElementStyle;
                }
                if (gridTextColumn.EditingElementStyle == DataGridTextColumn.DefaultEditingElementStyle)
                {
                    gridTextColumn.EditingElementStyle = Styles.DataGridTextColumnEditingElementStyle;
                }
            }

            if (column is DataGridHyperlinkColumn gridHyperlinkColumn)
            {
                if (gridHyperlinkColumn.ElementStyle == DataGridHyperlinkColumn.DefaultElementStyle)
                {
                    gridHyperlinkColumn.ElementStyle = Styles.DataGridHyperlinkColumnElementStyle;
                }
                if (gridHyperlinkColumn.EditingElementStyle == DataGridHyperlinkColumn.DefaultEditingElementStyle)
                {
                    gridHyperlinkColumn.EditingElementStyle = Styles.DataGridHyperlinkColumnEditingElementStyle;
                }
            }
        }
    }
}
