using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     View model for <see cref="IPublishView" /> objects that have wrapped core interface objects to bind to directly in
    ///     the appropriate place in the view hierarchy.
    /// </summary>
    public class PublishViewVm : ObservableValidator, IPublishViewVm
    {
        public static class ValidationConstants
        {
            public const string NameEmpty = nameof(NameEmpty);
            public const string NameNotUnique = nameof(NameNotUnique);
        }

        private readonly IPublishView _view;

        private string _name;
        private bool _isSelected;
        private bool _isNameUnique;

        /// <summary>
        /// Every supported view starts selected and unique; the set view-model is expected to clear
        /// IsNameUnique when names collide.
        /// </summary>
        public PublishViewVm(IPublishView model)
        {
            Check.IsNotNull(model, nameof(model));
            Check.IsNotNull(model.UniqueId, nameof(model.UniqueId));
            Check.IsNotNull(model.Name, nameof(model.Name));

            _view = model;
            
            Name           = model.Name;
            IsNameUnique   = true;
            IsSelected     = true;
            
            // Validates the starting name at once so an empty name shows an error immediately.
            ValidateAllProperties();
        }

        /// <inheritdoc cref="IPublishViewVm.UniqueId" />
        public string UniqueId => _view.UniqueId;

        /// <inheritdoc cref="IPublishViewVm.ViewType" />
        public ViewType ViewType => _view.ViewType;

        /// <inheritdoc cref="IPublishViewVm.ViewTypeOrder" />
        public int ViewTypeOrder => _view.ViewTypeOrder;

        /// <inheritdoc cref="IPublishViewVm.Name" />
        [CustomValidation(typeof(PublishViewVm), nameof(CustomNameValidationEmpty), ErrorMessage = ValidationConstants.NameEmpty)]
        [CustomValidation(typeof(PublishViewVm), nameof(CustomNameValidationUnique), ErrorMessage = ValidationConstants.NameNotUnique)]
        public string Name
        {
            get => _name;
            set
            {
                SetProperty(ref _name, value, true);
            } 
        }

        /// <inheritdoc cref="IPublishViewVm.IsSelected" />
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Name validity depends on IsSelected, so toggling selection revalidates the name;
                // an unselected view never reports name errors.
                if(SetProperty(ref _isSelected, value))
                    ValidateProperty(Name, nameof(Name));
            }
        }

        /// <inheritdoc cref="IPublishViewVm.IsNameUnique" />
        public bool IsNameUnique
        {
            get => _isNameUnique;
            set
            {
                if(SetProperty(ref _isNameUnique, value))
                    ValidateProperty(Name, nameof(Name));
            } 
        }

        /// <summary>
        /// A duplicate name is an error only while the view is selected.
        /// </summary>
        public static ValidationResult CustomNameValidationUnique(string name, ValidationContext validationContext)
        {
            var vm = (PublishViewVm) validationContext.ObjectInstance;
            
            // The string parameter is unused; the current Name and flags are read from the
            // instance.
            if (!vm.IsSelected || vm.IsNameUnique)
                return ValidationResult.Success;

            // Just return an error result so that something happens here, the actual message should have already been
            // processed in the next highest level 
            return new ValidationResult(string.Empty);
        }

        public static ValidationResult CustomNameValidationEmpty(string name, ValidationContext validationContext)
        {
            var vm = (PublishViewVm) validationContext.ObjectInstance;

            if (!vm.IsSelected || !string.IsNullOrWhiteSpace(vm.Name))
                return ValidationResult.Success;

            // Just return an error result so that something happens here, the actual message should have already been
            // processed in the next highest level 
            return new ValidationResult(string.Empty);
        }
    }
}
