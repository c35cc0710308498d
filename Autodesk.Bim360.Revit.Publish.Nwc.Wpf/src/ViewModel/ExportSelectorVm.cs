/*
 * Runs the export selector dialog. It wraps the publish sets into view-models sorted by name,
 * tracks the chosen set and its views, checks the export folder through data annotations, and
 * turns a successful publish into export instructions. CanExecutePublish reads the validation
 * state from ObservableValidator, so every setter that can change errors, and the chosen set's
 * NotValidForExport flag, re-queries the publish command. Publish and cancel only set
 * DialogResult, and GetExportInstructionsOnSuccess throws unless DialogResult is true and
 * publishing is still allowed.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using static System.Linq.Enumerable;
using static System.StringComparer;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     Used as the view-model for a <see cref="ExportSelector" /> and encapsultes the logic required to for the selector
    ///     window's UI
    /// </summary>
    public class ExportSelectorVm : ObservableValidator, IExportSelectorVm
    {
        /// <summary>
        /// Error keys used as ErrorMessage values on the validation attributes; each one equals its
        /// own name through nameof.
        /// </summary>
        public static class ValidationConstants
        {
            public const string ViewsNull = nameof(ViewsNull);
            public const string ViewsEmpty = nameof(ViewsEmpty);
            public const string ExportFolderEmpty = nameof(ExportFolderEmpty);
            public const string ExportFolderDoesntExist = nameof(ExportFolderDoesntExist);
        }

        private readonly IFileSystemInteractions     _fileSystem;
        private readonly IExportInstructionsFactory  _exportInstructionsFactory;
        
        /// <summary>
        /// Kept so that the setter can unhook PropertyChanged from the previous set when the
        /// selection changes.
        /// </summary>
        private IPublishSetVm                  _selectedPublishSet;
        private ReadOnlyObservableCollection<IPublishViewVm> _selectedPublishSetViews;
        private bool?                          _dialogResult;
        private string                         _exportFolderPath;

        public ExportSelectorVm(
            IRevitPublishSetsAccessor   publishSetsAccessor,
            IPublishSetVmFactory             setVmFactory,
            IFileSystemInteractions          fileSystem,
            IDefaultExportFolderProvider     defaultExportFolderProvider,
            IFolderSelectorBridge            folderSelectorBridge,
            IExportInstructionsFactory       exportInstructionsFactory)
        {
            Check.IsNotNull(publishSetsAccessor, nameof(publishSetsAccessor));
            Check.IsNotNull(setVmFactory, nameof(setVmFactory));
            Check.IsNotNull(fileSystem, nameof(fileSystem));
            Check.IsNotNull(defaultExportFolderProvider, nameof(defaultExportFolderProvider));
            Check.IsNotNull(folderSelectorBridge, nameof(folderSelectorBridge));
            Check.IsNotNull(exportInstructionsFactory, nameof(exportInstructionsFactory));
            
            _exportInstructionsFactory = exportInstructionsFactory;
            _fileSystem                = fileSystem;

            // Publish is the only command with a CanExecute predicate; it is re-queried when the
            // selected views, the folder path or the selected set's NotValidForExport change.
            PublishCommandBacking      = new RelayCommand(ExecutePublish, CanExecutePublish);
            SelectFolderCommandBacking = new RelayCommand(ExecuteSelectFolder);
            CancelCommandBacking       = new RelayCommand(ExecuteCancel);

            // The factory wraps each set, and the sets are then ordered by name ignoring case in
            // the current culture, so "beta" and "Alpha" list as Alpha, beta.
            PublishSetsBacking =
                new ObservableCollection<IPublishSetVm>(
                    publishSetsAccessor.GetPublishSets().Select(setVmFactory.Create).OrderBy(ps => ps.Name, CurrentCultureIgnoreCase));
            PublishSets           = new ReadOnlyObservableCollection<IPublishSetVm>(PublishSetsBacking);
            // Goes through the setter, so the first set gets its PropertyChanged hook and its
            // Views fill SelectedPublishSetViews; with no sets the value stays null and the
            // Required rule fails.
            SelectedPublishSet    = PublishSets.FirstOrDefault();
            FolderSelectorBridge = folderSelectorBridge;

            // Written to the field rather than the property, so no per-property validation or
            // command notification happens here; ValidateAllProperties covers it next, including
            // the folder-existence check.
            _exportFolderPath = defaultExportFolderProvider.GetDefaultExportFolder();

            // Validates every annotated property once, so errors such as no views or a missing
            // folder are present before any user edit.
            ValidateAllProperties();
        }

        private ObservableCollection<IPublishSetVm> PublishSetsBacking { get; }

        /// <inheritdoc cref="IExportSelectorVm.PublishSets"/>
        public ReadOnlyObservableCollection<IPublishSetVm> PublishSets { get; }


        /// <inheritdoc cref="IExportSelectorVm.SelectedPublishSet"/>
        [Required(ErrorMessage = ValidationConstants.ViewsNull)]
        public IPublishSetVm SelectedPublishSet
        {
            get => _selectedPublishSet;
            set
            {
                var oldValue = _selectedPublishSet;
                
                // Passing true validates the new value. An unchanged value returns false and skips
                // the block, so a handler is never hooked twice to the same set.
                if (SetProperty(ref _selectedPublishSet, value, true))
                {
                    // A null set gives null views; the SelectedPublishSetViews setter then
                    // re-queries the publish command.
                    SelectedPublishSetViews = _selectedPublishSet?.Views;
                    
                    // Cleanup the old set
                    if(oldValue!=null)
                        oldValue.PropertyChanged -= SelectedPublishSetOnPropertyChanged;

                    // Hookup the new set
                    if(value!=null)
                        value.PropertyChanged += SelectedPublishSetOnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Only NotValidForExport matters here, because CanExecutePublish reads that flag directly
        /// and not through validation errors.
        /// </summary>
        private void SelectedPublishSetOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (nameof(IPublishSetVm.NotValidForExport) == e.PropertyName)
            {
                PublishCommandBacking.NotifyCanExecuteChanged();
            }
        }

        /// <inheritdoc cref="IExportSelectorVm.SelectedPublishSetViews"/>
        [CollectionNotEmpty(ErrorMessage = ValidationConstants.ViewsEmpty)]
        public ReadOnlyObservableCollection<IPublishViewVm> SelectedPublishSetViews
        {
            get => _selectedPublishSetViews;
            private set
            {
                // Validating before the notification means HasErrors already reflects the new
                // views when CanExecutePublish is queried.
                if (SetProperty(ref _selectedPublishSetViews, value, true))
                {
                    PublishCommandBacking.NotifyCanExecuteChanged();
                }
            }
        }

        /// <inheritdoc cref="IModalWindowResultVm.DialogResult"/>
        public bool? DialogResult
        {
            get => _dialogResult;
            set => SetProperty(ref _dialogResult, value);
        }

        /// <inheritdoc cref="IExportSelectorVm.PublishCommand"/>
        public ICommand PublishCommand => PublishCommandBacking;

        private RelayCommand PublishCommandBacking { get; }

        /// <inheritdoc cref="IExportSelectorVm.SelectFolderCommand"/>
        public ICommand SelectFolderCommand => SelectFolderCommandBacking;

        private RelayCommand SelectFolderCommandBacking { get; }

        public ICommand CancelCommand => CancelCommandBacking;

        private RelayCommand CancelCommandBacking { get; }

        public IFolderSelectorBridge FolderSelectorBridge { get; }

        /// <inheritdoc cref="IExportSelectorVm.ExportFolderPath"/>
        [Required(AllowEmptyStrings = false, ErrorMessage = ValidationConstants.ExportFolderEmpty)]
        [StringNotWhiteSpace(ErrorMessage = ValidationConstants.ExportFolderEmpty)]
        [CustomValidation(typeof(ExportSelectorVm), nameof(FolderExistenceValidation), ErrorMessage = ValidationConstants.ExportFolderDoesntExist)]
        public string ExportFolderPath
        {
            get => _exportFolderPath;
            private set
            {
                // FolderExistenceValidation runs inside this call, so an edited path that does not
                // exist on disk is in HasErrors before the command is re-queried.
                if (SetProperty(ref _exportFolderPath, value, true))
                {
                    PublishCommandBacking.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Throws when DialogResult is false or null, and again if the folder fails revalidation or
        /// the set became invalid. Otherwise it passes the folder path and the selected views,
        /// keyed by UniqueId, to the factory.
        /// </summary>
        public IExportInstructions GetExportInstructionsOnSuccess()
        {
            if(!(DialogResult ?? false))
                throw new InvalidOperationException("Only correct to query settings on a successful modal result");
            
            // We have to validate before invoking CanExecutePublish otherwise all validation errors wont be present on
            // the view. Therefore we want to trigger a complete validation here
            ValidateProperty(ExportFolderPath, nameof(ExportFolderPath));

            // The folder is checked again here because it may have stopped existing since the path
            // was last validated.
            if (!CanExecutePublish())
                throw new InvalidOperationException("CanExecutePublish should not be false on a successful modal result");

            // ToDictionary throws if two selected views share a UniqueId; the values are the
            // view-models' current names.
            var selectedViews = SelectedPublishSet.GetSelectedViews().ToDictionary(
                v => v.UniqueId, v => v.Name);

            return _exportInstructionsFactory.CreateFromViewModel(
                ExportFolderPath,
                selectedViews);
        }

        /// <summary>
        /// On failure DialogResult stays unset and the command is re-queried, so the button state
        /// follows the errors found.
        /// </summary>
        private void ExecutePublish()
        {
            // We have to validate before invoking CanExecutePublish otherwise all validation errors wont be present on
            // the view. Therefore we want to trigger a complete validation here
            ValidateProperty(ExportFolderPath, nameof(ExportFolderPath));

            if (CanExecutePublish())
            {
                DialogResult = true;
            }
            else
            {
                PublishCommandBacking.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// Three gates in turn: any validation error on this object, no selected set, or a set
        /// flagged NotValidForExport.
        /// </summary>
        private bool CanExecutePublish()
        {
            if (HasErrors)
                return false;

            if (SelectedPublishSet == null)
                return false;
            
            if (SelectedPublishSet.NotValidForExport)
                return false;

            return true;
        }
        
        /// <summary>
        /// Must be public and static for CustomValidation. It ignores the path argument and checks
        /// the view-model's current ExportFolderPath through the file-system abstraction.
        /// </summary>
        public static ValidationResult FolderExistenceValidation(string path, ValidationContext validationContext)
        {
            // The cast holds when ObservableValidator validates this instance, since the context's
            // ObjectInstance is then this view-model.
            var vm = (ExportSelectorVm) validationContext.ObjectInstance;

            if (!vm.ExportFolderPathExists())
            {
                return new ValidationResult(string.Empty);
            }

            return ValidationResult.Success;
        }

        private bool ExportFolderPathExists()
        {
            return _fileSystem.FolderExists(ExportFolderPath);
        }

        private void ExecuteSelectFolder()
        {
            // A null result counts as no folder picked and leaves the current path and its
            // validation as they were.
            var folder = FolderSelectorBridge.RaiseShowWindow();
            if (folder == null)
                return;

            ExportFolderPath = folder;
        }

        private void ExecuteCancel()
        {
            // Only sets the result; it does not validate anything or touch the export
            // instructions.
            DialogResult = false;
        }
    }
}
