using System.ComponentModel;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Interface for a publish view view model.
/// </summary>
public interface IPublishViewVm : INotifyDataErrorInfo, INotifyPropertyChanged, INotifyPropertyChanging
{
    /// <summary>
    /// Gets a unique identifier for this view.
    /// </summary>
    string UniqueId
    {
        get;
    }

    /// <summary>
    /// Gets or sets a name for this view, view exports to file with this name.
    /// </summary>
    string Name
    {
        get;
        set;
    }

    /// <summary>
    /// Gets type of a view, as inputted by the user.
    /// </summary>
    ViewType ViewType
    {
        get;
    }

    /// <summary>
    /// Gets the ordering of view type.
    /// </summary>
    int ViewTypeOrder
    {
        get;
    }

    /// <summary>
    /// Gets or sets whether the view is currently selected for export.
    /// </summary>
    bool IsSelected
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets whether the current name is unique as shown to the user, either across all sets or within an export selection.
    /// </summary>
    bool IsNameUnique
    {
        get;
        set;
    }
}
