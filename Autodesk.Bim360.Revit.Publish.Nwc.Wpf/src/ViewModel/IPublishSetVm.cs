using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Interface for a publish set view model.
/// </summary>
public interface IPublishSetVm : INotifyPropertyChanging, INotifyPropertyChanged, IDisposable
{
    /// <summary>
    /// Gets the unique identifier for the set.
    /// </summary>
    string UniqueId
    {
        get;
    }

    /// <summary>
    /// Gets the name of the set.
    /// </summary>
    string Name
    {
        get;
    }

    /// <summary>
    /// Gets all views, as a read-only collection of <see cref="IPublishViewVm"/> instances.
    /// </summary>
    ReadOnlyObservableCollection<IPublishViewVm> Views
    {
        get;
    }

    /// <summary>
    /// Gets whether the current set has invalid data and cannot be exported.
    /// </summary>
    bool NotValidForExport
    {
        get;
    }
        
    /// <summary>
    /// Gets the selected views, as an input collection.
    /// </summary>
    IList<IPublishViewVm> GetSelectedViews();
}
