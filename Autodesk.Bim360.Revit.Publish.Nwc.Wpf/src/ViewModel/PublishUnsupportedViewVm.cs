using System;
using System.ComponentModel.DataAnnotations;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     View model for views of a certain view-type that are not supported that have wrapped core interface objects to bind
    ///     to directly in the view hierarchy.
    /// </summary>
    public class PublishUnsupportedViewVm : ObservableValidator, IPublishViewVm
    {
        private readonly IPublishView _view;

        /// <summary>
        /// UniqueId and Name must be non-null because they become the key and value of the export
        /// selection dictionary.
        /// </summary>
        public PublishUnsupportedViewVm(IPublishView model)
        {
            Check.IsNotNull(model, nameof(model));
            Check.IsNotNull(model.UniqueId, nameof(model.UniqueId));
            Check.IsNotNull(model.Name, nameof(model.Name));

            _view = model;
        }

        /// <inheritdoc cref="IPublishViewVm.IsSelected" />
        public bool IsSelected
        {
            // Always unselected, so an unsupported view never reaches the exported selection.
            get => false;
            set
            {
                // Setters throw so that any binding trying to check, rename or flag this view
                // fails loudly instead of being silently ignored.
                throw new NotSupportedException("Should not try to alter an unsupported view");
            }
        }

        /// <inheritdoc cref="IPublishViewVm.UniqueId" />
        public string UniqueId => _view.UniqueId;

        /// <inheritdoc cref="IPublishViewVm.Name" />
        public string Name
        {
            get => _view.Name;
            set
            {
                throw new NotSupportedException("Should not try to alter an unsupported view");
            }
        }

        /// <inheritdoc cref="IPublishViewVm.ViewType" />
        public ViewType ViewType => _view.ViewType;

        /// <inheritdoc cref="IPublishViewVm.ViewTypeOrder" />
        public int ViewTypeOrder => _view.ViewTypeOrder;

        /// <inheritdoc cref="IPublishViewVm.IsNameUnique" />
        public bool IsNameUnique
        {
            // Reported as unique so unsupported views never raise name-collision errors against
            // supported ones.
            get => true; // we treat them as always unique
            set
            {
                throw new NotSupportedException("Should not try to alter an unsupported view");
            }
        }
    }
}
