using Autodesk.Extensions;
using System;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     A view-model of simple data types to provide the user with a nice interface for selecting a folder using
    ///     windows forms
    /// </summary>
    public class FolderSelectorVm : IFolderSelectorVm
    {
        private string _parsedPath;
        
        public FolderSelectorVm(IDefaultExportFolderProvider provider)
        {
            Check.IsNotNull(provider, nameof(provider));

            DefaultFolderPath = provider.GetDefaultExportFolder();
        }

        /// <inheritdoc cref="IFolderSelectorVm.DefaultFolderPath"/>
        public string DefaultFolderPath { get; }

        /// <inheritdoc cref="IModalWindowResultVm.DialogResult"/>
        public bool? DialogResult { get; private set; }

        /// <summary>
        /// Gives null unless the selector completed successfully; a path that was never set after
        /// success is still an error.
        /// </summary>
        public string GetPickedPathOnSuccess()
        {
            if(!(DialogResult??false))
                return null;

            if (_parsedPath == null)
                throw new InvalidOperationException("Not valid to query parsed path if the selector did not complete successfully");

            return _parsedPath;
        }

        /// <summary>
        /// Recording a path also marks the selection successful; null is rejected so
        /// GetPickedPathOnSuccess never returns null after success.
        /// </summary>
        public void SetPickedPath(string parsedPath)
        {
            Check.IsNotNull(parsedPath, nameof(parsedPath));
            _parsedPath  = parsedPath;
            DialogResult = true;
        }

        /// <summary>
        /// Clears any earlier pick so a cancelled selector cannot leak an old path.
        /// </summary>
        public void SetCancelled()
        {
            _parsedPath  = null;
            DialogResult = false;
        }
    }
}
