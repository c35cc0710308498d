using System.Windows;

namespace Autodesk.Weave.Wpf.ElementProperties;

/// <summary>
/// Attached options for data grids. They accept any DependencyObject, not only a DataGrid.
/// </summary>
public class DataGridProperties
{
    // stripped
    public static bool GetStripped(DependencyObject obj)
    {
        return (bool)obj.GetValue(StrippedProperty);
    }

    public static void SetStripped(DependencyObject obj, bool value)
    {
        obj.SetValue(StrippedProperty, value);
    }

    /// <summary>
    /// Turns striped rows on or off. It is off by default.
    /// </summary>
    public static readonly DependencyProperty StrippedProperty =
        DependencyProperty.RegisterAttached("Stripped", typeof(bool),
        typeof(DataGridProperties), new PropertyMetadata(false));

    // Gets or sets the Visibility property to indicate whether the Select All
    public static bool GetSelectAllVisibility(DependencyObject obj)
    {
        return (bool)obj.GetValue(SelectAllVisibilityProperty);
    }

    public static void SetSelectAllVisibility(DependencyObject obj, bool value)
    {
        obj.SetValue(SelectAllVisibilityProperty, value);
    }

    /// <summary>
    /// This is a bool, not a Visibility value. It is true by default, so Select All shows unless it
    /// is turned off.
    /// </summary>
    public static readonly DependencyProperty SelectAllVisibilityProperty =
        DependencyProperty.RegisterAttached("SelectAllVisibility", typeof(bool),
        typeof(DataGridProperties), new PropertyMetadata(true));

    /// <summary>
    /// Gets or sets the ShowColumnContextMenu property to indicate whether the column context menu
    /// should be shown. This is an Attached Property.
    /// </summary>
    public static bool GetShowColumnContextMenu(DependencyObject obj)
    {
        return (bool)obj.GetValue(ShowColumnContextMenuProperty);
    }

    public static void SetShowColumnContextMenu(DependencyObject obj, bool value)
    {
        obj.SetValue(ShowColumnContextMenuProperty, value);
    }
    /// <summary>
    /// The column context menu is shown unless this is set to false.
    /// </summary>
    public static readonly DependencyProperty ShowColumnContextMenuProperty =
        DependencyProperty.RegisterAttached("ShowColumnContextMenu", typeof(bool),
        typeof(DataGridProperties), new PropertyMetadata(true));

}
