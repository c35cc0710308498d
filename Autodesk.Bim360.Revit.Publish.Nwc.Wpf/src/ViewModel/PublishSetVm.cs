/*
 * Wraps a publish set model for binding by building one child view model per view and keeping an
 * export-validity flag current. The constructor subscribes to each child's PropertyChanged. Any
 * change to HasErrors, Name or IsSelected reruns validation. Validation marks selected views that
 * share a name and recomputes NotValidForExport. Dispose removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

public class PublishSetVm : ObservableObject, IPublishSetVm, IDisposable
{
    private readonly IPublishSet _model;
    private bool _notValidForExport;

    public PublishSetVm(IPublishSet model, IPublishViewVmFactory viewVmFactory)
    {
        Check.IsNotNull(model, nameof(model));
        Check.IsNotNull(model.UniqueId, nameof(model.UniqueId));
        Check.IsNotNull(model.Name, nameof(model.Name));
        Check.IsNotNull(model.Views, nameof(model.Views));
        Check.IsNotNull(viewVmFactory, nameof(viewVmFactory));

        _model = model;

        // Sorting happens only here, by view type order and then by name ignoring case, so a later
        // rename does not move a view in the list.
        ViewsBacking = new ObservableCollection<IPublishViewVm>(
            _model.Views
                .Select(viewVmFactory.Create)
                .OrderBy(pv => pv.ViewTypeOrder)
                .ThenBy(pv => pv.Name, StringComparer.CurrentCultureIgnoreCase));

        Views = new ReadOnlyObservableCollection<IPublishViewVm>(ViewsBacking);

        foreach (var publishViewVm in Views)
        {
            publishViewVm.PropertyChanged += ViewOnPropertyChanged;
        }

        // Runs once up front so the flags are correct before any child raises a change.
        ValidateAllViews();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Only unsubscription happens here, so the finalizer path has nothing to do.
        if (!disposing)
            return;

        foreach (var publishViewVm in Views)
        {
            publishViewVm.PropertyChanged -= ViewOnPropertyChanged;
        }
    }

    public string UniqueId => _model.UniqueId;
    public string Name => _model.Name;
    public ReadOnlyObservableCollection<IPublishViewVm> Views { get; }
    private ObservableCollection<IPublishViewVm> ViewsBacking { get; }

    public bool NotValidForExport
    {
        get => _notValidForExport;
        private set => SetProperty(ref _notValidForExport, value);
    }

    /// <summary>
    /// Builds a new list on each call, in display order.
    /// </summary>
    public IList<IPublishViewVm> GetSelectedViews() => Views.Where(v => v.IsSelected).ToList();

    private void ViewOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // IsNameUnique is not in this list, so setting it during validation cannot re-enter this
        // method.
        if (e.PropertyName is nameof(IPublishViewVm.HasErrors)
            or nameof(IPublishViewVm.Name)
            or nameof(IPublishViewVm.IsSelected))
        {
            ValidateAllViews();
        }
    }

    private void ValidateAllViews()
    {
        // The selection is materialised once and reused for both the grouping and the final flag.
        var selectedViews = Views.Where(v => v.IsSelected).ToList();
        var groupedViews = selectedViews.GroupBy(v => v.Name, StringComparer.OrdinalIgnoreCase);

        foreach (var grouping in groupedViews)
        {
            foreach (var publishViewVm in grouping)
            {
                // Only selected views get IsNameUnique here, so a deselected view keeps whatever
                // value it last had. Names differing only in case are not unique, as their target
                // files would be one.
                publishViewVm.IsNameUnique = grouping.Count() == 1;
            }
        }

        // With no views selected the flag is true. With two selected and one having errors it is
        // true. It is false only when at least one view is selected and none has errors.
        NotValidForExport = !(selectedViews.Count > 0
                              && selectedViews.All(v => !v.HasErrors));
    }
}
