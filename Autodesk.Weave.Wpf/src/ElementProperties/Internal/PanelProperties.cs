using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Autodesk.Weave.Wpf.ElementProperties.Internal
{
    /// <summary>
    /// <para>
    /// Add extra dependency properties to the WPF Panels to allow
    /// for design of the element size and layout inside of the Panel.
    /// </para>
    /// </summary>
    internal class PanelProperties
    {
        #region Fields

        #region SpacingInternal

        /// <summary>
        /// <para> SpacingInternal Dependency Property</para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty SpacingInternalProperty =
          DependencyProperty.RegisterAttached(
            "SpacingInternal",
            typeof(double),
            typeof(PanelProperties),
            new FrameworkPropertyMetadata((double)0, OnSpacingInternalChanged));

        #endregion  SpacingInternal

        #endregion   Fields

        #region Properties

        /// <summary>
        /// <para> Getter for the SpacingInternal Dependency Property </para>
        /// </summary>
        public static double GetSpacingInternal(Panel target)
        {
            // Defaults to 0 when unset, which leaves every child with no extra space.
            return (double)target.GetValue(SpacingInternalProperty);
        }

        /// <summary>
        /// <para> Setter for the SpacingInternal Dependency Property.
        /// This applies the spacing setup based on the type of Panel.
        /// </para>
        /// </summary>
        public static void SetSpacingInternal(Panel target, double value)
        {
            // Setting a new value raises OnSpacingInternalChanged, which reapplies spacing for
            // StackPanel, Grid and UniformGrid panels.
            target.SetValue(SpacingInternalProperty, value);
        }

        #endregion   Properties

        /// <summary>
        /// <para> Event handler for the SpacingInternal Dependency Property.
        /// This applies the spacing setup based on the type of Panel.
        /// </para>
        /// </summary>
        private static void OnSpacingInternalChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // Only Panel targets are spaced. Any other target stores the value and nothing more.
            if (target is Panel panel)
            {
                ApplySpacingOnPanel(panel);
            }
        }

        #region Update Methods

        /// <remarks>Used internally</remarks>
        internal static void ApplySpacingOnPanel(Panel panel)
        {
            // The handler is removed before it is added so that repeated calls leave exactly one
            // Loaded handler attached. Without the removal, each spacing change would add another
            // copy.
            panel.Loaded -= OnPanelLoaded;
            panel.Loaded += OnPanelLoaded;
            panel.Unloaded -= OnPanelUnloaded;
            panel.Unloaded += OnPanelUnloaded;


            // A panel that is already loaded will not raise Loaded again, so spacing is applied
            // now. Otherwise it is applied when Loaded fires.
            if (panel.IsLoaded)
            {
                OnPanelLoaded(panel, null);
            }
        }

        /// <summary>
        /// Remove followed by Add keeps one subscription per grid and handler, however many times
        /// spacing is applied. The descriptor holds a reference to the grid until the grid unloads.
        /// </summary>
        private static void SubscribeToPropertyChanged(UniformGrid uniformGrid, DependencyProperty property, EventHandler handler)
        {
            var dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(property, typeof(UniformGrid));
            dependencyPropertyDescriptor.RemoveValueChanged(uniformGrid, handler);
            dependencyPropertyDescriptor.AddValueChanged(uniformGrid, handler);
        }

        /// <summary>
        /// Only reacts to Rows and Columns. Adding or removing children does not trigger a new
        /// spacing pass.
        /// </summary>
        private static void OnUniformGridColumnsAndRowsChanged(object sender, EventArgs e)
        {
            if (sender is UniformGrid uniformGrid)
            {
                // Reads the current spacing value again rather than caching it, so the latest
                // value is always used.
                ApplySpacingOnUniformGrid(uniformGrid, (double)uniformGrid.GetValue(SpacingInternalProperty));
            }
        }

        /// <summary>
        /// <para>
        /// Event handler for when the panel itself is loaded. This allows the panel
        /// to be spaced on first load.
        /// </para>
        /// </summary>
        private static void OnPanelLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is Panel panel)
            {
                // Children added after this pass are not spaced until spacing or orientation
                // changes, or until the panel loads again.
                ApplySpacingOnPanel(panel, (double)panel.GetValue(SpacingInternalProperty));

                // For the case of a Loaded StackPanel its handled by [Horizontal/Vertical]SpaceAfter.
                if (panel is UniformGrid uniformGrid)
                {
                    // UniformGrid cells are worked out from Rows and Columns, so changing either
                    // one moves which children sit in the last row or column. These subscriptions
                    // are made whenever the panel loads and dropped when it unloads.
                    SubscribeToPropertyChanged(uniformGrid, UniformGrid.ColumnsProperty, OnUniformGridColumnsAndRowsChanged);
                    SubscribeToPropertyChanged(uniformGrid, UniformGrid.RowsProperty, OnUniformGridColumnsAndRowsChanged);
                }
            }
        }

        private static void OnPanelUnloaded(object sender, RoutedEventArgs e)
        {
            if (sender is UniformGrid uniformGrid)
            {
                DependencyPropertyDescriptor.FromProperty(UniformGrid.ColumnsProperty, typeof(UniformGrid)).RemoveValueChanged(uniformGrid, OnUniformGridColumnsAndRowsChanged);
                DependencyPropertyDescriptor.FromProperty(UniformGrid.RowsProperty, typeof(UniformGrid)).RemoveValueChanged(uniformGrid, OnUniformGridColumnsAndRowsChanged);
            }
        }

        /// <summary>
        /// <para> Determines the type of panel passed in and invokes the correct
        /// update method that has the logic for that panel type. </para>
        /// </summary>
        private static void ApplySpacingOnPanel(Panel panel, double spacing)
        {
            // Other Panel types are left unchanged.
            switch (panel)
            {
                case StackPanel stackPanel: ApplySpacingOnStackPanel(stackPanel, spacing); break;
                case Grid grid: ApplySpacingOnGrid(grid, spacing); break;
                case UniformGrid uniformGrid: ApplySpacingOnUniformGrid(uniformGrid, spacing); break;
                default: break;
            }
        }

        private static void ApplySpacingOnUniformGrid(UniformGrid uniformGrid, double spacing)
        {
            // Rows and columns are counted with the same rules UniformGrid uses, so a child in the
            // last column or last row gets no space after it.
            var (rows, columns) = CalculateRowsAndColumns(uniformGrid);

            // The cell starts after FirstColumn's leading blank cells, as CalculateRowsAndColumns
            // counts them, and a collapsed child takes no cell.
            for (int i = 0, cell = uniformGrid.FirstColumn, count = uniformGrid.Children.Count; i < count; i++)
            {
                var row = cell / columns;
                // For example, with 3 columns a child in cell 5 is in the last column and gets 0,
                // while the child in cell 4 gets the spacing.
                var horizontalSpace = (cell % columns) < (columns - 1) ? spacing : 0;
                var verticalSpace = row < rows - 1 ? spacing : 0;
                // SetCurrentValue leaves any bindings and local values on the child in place.
                uniformGrid.Children[i].SetCurrentValue(FrameworkElementProperties.HorizontalSpaceAfterProperty, horizontalSpace);
                uniformGrid.Children[i].SetCurrentValue(FrameworkElementProperties.VerticalSpaceAfterProperty, verticalSpace);
                if (uniformGrid.Children[i].Visibility != Visibility.Collapsed)
                {
                    cell++;
                }
            }
        }

        /// <summary>
        /// These are the index of the last row and of the last column. When no definitions exist,
        /// the count minus 1 is -1.
        /// </summary>
        private static void ApplySpacingOnGrid(Grid grid, double spacing)
        {
            var rows = grid.RowDefinitions.Count - 1;
            var cols = grid.ColumnDefinitions.Count - 1;

            foreach (UIElement child in grid.Children)
            {
                var row = (int)child.GetValue(Grid.RowProperty);
                var rowSpan = (int)child.GetValue(Grid.RowSpanProperty);
                var column = (int)child.GetValue(Grid.ColumnProperty);
                var columnSpan = (int)child.GetValue(Grid.ColumnSpanProperty);
                // A child touching the last column through its span gets no horizontal space. For
                // example, with 3 columns, column 1 with a span of 2 ends at column 2, so it gets
                // 0.
                child.SetCurrentValue(FrameworkElementProperties.HorizontalSpaceAfterProperty, (column + columnSpan - 1) < cols ? spacing : 0);
                // A row past the last row index is also treated as the last row and gets 0.
                child.SetCurrentValue(FrameworkElementProperties.VerticalSpaceAfterProperty, (row + rowSpan - 1) < rows ? spacing : 0);
            }
        }

        private static void ApplySpacingOnStackPanel(StackPanel stackPanel, double spacing)
        {
            var count = stackPanel.Children.Count;
            // An empty panel has no children to update.
            if (count > 0)
            {
                // Horizontal Stacking
                if (stackPanel.Orientation is Orientation.Horizontal)
                {
                    // The last child never gets space after it in either direction.
                    stackPanel.Children[count - 1].SetCurrentValue(FrameworkElementProperties.HorizontalSpaceAfterProperty, 0d);
                    stackPanel.Children[count - 1].SetCurrentValue(FrameworkElementProperties.VerticalSpaceAfterProperty, 0d);

                    // Every earlier child gets the spacing along the stacking axis only. The other
                    // axis is reset to 0 so that no value is left over from an earlier
                    // orientation.
                    for (int i = count - 2; i >= 0; i--)
                    {
                        stackPanel.Children[i].SetCurrentValue(FrameworkElementProperties.HorizontalSpaceAfterProperty, spacing);
                        stackPanel.Children[i].SetCurrentValue(FrameworkElementProperties.VerticalSpaceAfterProperty, 0d);
                    }
                }
                // Vertical Stacking
                else
                {
                    // The last child never gets space after it in either direction.
                    stackPanel.Children[count - 1].SetCurrentValue(FrameworkElementProperties.HorizontalSpaceAfterProperty, 0d);
                    stackPanel.Children[count - 1].SetCurrentValue(FrameworkElementProperties.VerticalSpaceAfterProperty, 0d);

                    // In a vertical stack the space goes below each child. The horizontal space is
                    // cleared.
                    for (int i = count - 2; i >= 0; i--)
                    {
                        stackPanel.Children[i].SetCurrentValue(FrameworkElementProperties.HorizontalSpaceAfterProperty, 0d);
                        stackPanel.Children[i].SetCurrentValue(FrameworkElementProperties.VerticalSpaceAfterProperty, spacing);
                    }
                }
            }
        }

        private static (int rows, int columns) CalculateRowsAndColumns(UniformGrid uniformGrid)
        {
            // When both Rows and Columns are set, they are used as they are, whatever the number
            // of children.
            int numRows = uniformGrid.Rows;
            int numColumns = uniformGrid.Columns;

            // Only visible and hidden children count toward the automatic layout.
            if ((numRows == 0) || (numColumns == 0))
            {
                int nonCollapsedCount = 0;

                for (int i = 0, count = uniformGrid.Children.Count; i < count; i++)
                {
                    if (uniformGrid.Children[i].Visibility != Visibility.Collapsed)
                    {
                        nonCollapsedCount++;
                    }
                }

                // A grid with no countable children is treated as having one, so that the division
                // below never uses 0.
                if (nonCollapsedCount == 0)
                {
                    nonCollapsedCount = 1;
                }

                if (numRows == 0)
                {
                    if (numColumns > 0)
                    {
                        // This is ceiling division with FirstColumn as a leading offset. For
                        // example, 5 children, a FirstColumn of 1 and 3 columns give (5 + 1 + 2) /
                        // 3 = 2 rows.
                        numRows = (nonCollapsedCount + uniformGrid.FirstColumn + (numColumns - 1)) / numColumns;
                    }
                    else
                    {
                        // With neither Rows nor Columns set, the grid is square. For example, 5
                        // children give 2 from the square root, which becomes 3 because 4 is less
                        // than 5, so the grid is 3 by 3.
                        numRows = (int)Math.Sqrt(nonCollapsedCount);

                        if ((numRows * numRows) < nonCollapsedCount)
                        {
                            numRows++;
                        }

                        numColumns = numRows;
                    }
                }
                else if (numColumns == 0)
                {
                    // This is ceiling division without FirstColumn. For example, 7 children and 2
                    // rows give 4 columns.
                    numColumns = (nonCollapsedCount + (numRows - 1)) / numRows;
                }
            }

            return (numRows, numColumns);
        }

        #endregion  Update Methods
    }
}
