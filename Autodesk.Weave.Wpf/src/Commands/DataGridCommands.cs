/*
 * Context-menu commands that sort a WPF DataGrid by one column header, in either direction, or
 * remove that column's sort. Each command gets the DataGridColumnHeader as its parameter and walks
 * up to the owning DataGrid. The two sort commands share SortColumn, which keeps exactly one sort
 * description on the grid's items. The unsort command removes only the description that matches
 * the header's column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Autodesk.Weave.Wpf.Handlers;

namespace Autodesk.Weave.Wpf.Commands
{
    /// <summary>
    /// Base for the three commands. It supplies the shared CanExecuteChanged plumbing and the
    /// single-column sort routine. The subclasses add the ICommand interface themselves.
    /// </summary>
    internal abstract class DataGridCommand
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sorting replaces any earlier sort. Clicking "ascending" on column B while A is sorted
        /// leaves only B in SortDescriptions. A's header arrow is also cleared.
        /// </summary>
        protected static void SortColumn(object parameter, ListSortDirection sortDirection)
        {
            DataGridColumnHeader columnHeader = parameter as DataGridColumnHeader;
            if (columnHeader != null)
            {
                // The header arrow is set before the grid is looked up. So a column with no
                // SortMemberPath, or a header outside any grid, still shows the arrow even though
                // nothing is sorted.
                columnHeader.Column.SortDirection = sortDirection;

                DataGrid parentDataGrid = columnHeader.GetParentByChild<DataGrid>();
                if (parentDataGrid != null && columnHeader != null)
                {
                    if (columnHeader.Column?.SortMemberPath != null)
                    {
                        // Clearing first makes this a single-key sort. Without it, the new
                        // description would become a secondary key behind earlier ones.
                        parentDataGrid.Items.SortDescriptions.Clear();

                        foreach (DataGridColumn column in parentDataGrid.Columns)
                        {
                            // Every other column's arrow is reset so that only the sorted column
                            // shows a direction.
                            if (column != columnHeader.Column)
                            {
                                column.SortDirection = null;
                            }
                        }

                        parentDataGrid.Items.SortDescriptions.Add(new SortDescription(columnHeader.Column.SortMemberPath, sortDirection));
                    }
                }
            }
        }
    }

    internal class UnsortCommand : DataGridCommand, ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            DataGridColumnHeader columnHeader = parameter as DataGridColumnHeader;
            if (columnHeader != null)
            {
                DataGrid parentDataGrid = columnHeader.GetParentByChild<DataGrid>();
                if (parentDataGrid != null)
                {
                    if (columnHeader.Column?.SortMemberPath != null)
                    {
                        // SortDescription is a struct, so FirstOrDefault yields a default value
                        // whose PropertyName is null when no description matches.
                        SortDescription description = parentDataGrid.Items.SortDescriptions.Where(x => x.PropertyName == columnHeader.Column.SortMemberPath).FirstOrDefault();
                        // A null PropertyName means the column was not sorted. Removing a default
                        // SortDescription would then be pointless, so this check guards it.
                        if (description.PropertyName != null)
                        {
                            parentDataGrid.Items.SortDescriptions.Remove(description);
                            columnHeader.Column.SortDirection = null;
                        }
                    }
                }
            }
        }
    }

    internal class SortAscCommand : DataGridCommand, ICommand
    {
        public bool CanExecute(object parameter)
        {
            DataGridColumnHeader columnHeader = parameter as DataGridColumnHeader;
            // The command is disabled only when the header already shows this direction. An
            // unsorted or opposite-sorted header can be sorted ascending.
            return columnHeader != null && columnHeader.SortDirection != ListSortDirection.Ascending;
        }

        public void Execute(object parameter)
        {
            DataGridCommand.SortColumn(parameter, ListSortDirection.Ascending);
        }
    }

    internal class SortDescCommand : DataGridCommand, ICommand
    {
        public bool CanExecute(object parameter)
        {
            DataGridColumnHeader columnHeader = parameter as DataGridColumnHeader;
            // Mirrors SortAscCommand: it is disabled only when the header already shows a
            // descending sort.
            return columnHeader != null && columnHeader.SortDirection != ListSortDirection.Descending;
        }

        public void Execute(object parameter)
        {
            DataGridCommand.SortColumn(parameter, ListSortDirection.Descending);
        }
    }
}
