using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Interface for export selector window's view model.
/// </summary>
public interface IExportSelectorVm : IExportSelectorResultVm, IModalWindowResultVm, INotifyPropertyChanging, INotifyPropertyChanged, INotifyDataErrorInfo
{
    /// <summary>
    /// Gets collection of publish sets.
    /// </summary>
    ReadOnlyObservableCollection<IPublishSetVm> PublishSets
    {
        get;
    }

    /// <summary>
    /// Gets or sets selected publish set, can be null.
    /// </summary>
    IPublishSetVm? SelectedPublishSet
    {
        get;
        set;
    }

    /// <summary>
    /// Gets the collection of checked views, based on SelectedPublishSet or duplicate view cache.
    /// </summary>
    ReadOnlyObservableCollection<IPublishViewVm> SelectedPublishSetViews
    {
        get;
    }

    /// <summary>
    /// Gets the publish command.
    /// </summary>
    ICommand PublishCommand
    {
        get;
    }

    /// <summary>
    /// Gets the cancel command.
    /// </summary>
    ICommand CancelCommand
    {
        get;
    }

    /// <summary>
    /// Gets the select folder command.
    /// </summary>
    ICommand SelectFolderCommand
    {
        get;
    }

    /// <summary>
    /// Gets the export folder path set by the user, if allowed.
    /// </summary>
    string? ExportFolderPath
    {
        get;
    }

    /// <summary>
    /// Gets the folder selector interface so you can test it.
    /// </summary>
    IFolderSelectorBridge FolderSelectorBridge
    {
        get;
    }
}
