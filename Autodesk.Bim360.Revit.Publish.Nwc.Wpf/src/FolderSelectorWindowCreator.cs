/*
 * Shows the folder selector modally and returns the folder path picked in it. Unlike the other
 * creators, the window is an injected instance that receives the owner, source, view settings and
 * view model when it is shown. The view model is then read to decide the result.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <inheritdoc />
    public class FolderSelectorWindowCreator : IFolderSelectorWindowCreator
    {
        private readonly IFolderSelectorWindow _folderSelector;
        private readonly IFolderSelectorVm _folderSelectorVm;
        private readonly IWindowOwnerProvider _windowOwner;

        public FolderSelectorWindowCreator(IFolderSelectorWindow folderSelector, IFolderSelectorVm selectorVm,
            IWindowOwnerProvider windowOwner)
        {
            folderSelector.IsNotNull(nameof(folderSelector));
            selectorVm.IsNotNull(nameof(selectorVm));
            windowOwner.IsNotNull(nameof(windowOwner));

            _folderSelector = folderSelector;
            _folderSelectorVm = selectorVm;
            _windowOwner = windowOwner;
        }

        public string ShowWindow(IWpfDependencyObject source, IFolderSelectorViewSettings settings)
        {
            _folderSelector.ShowModal(_windowOwner, source, settings, _folderSelectorVm);
            // A dialog result other than true yields null. Only true reads the picked path from
            // the view model.
            return _folderSelectorVm.DialogResult != true ? null : _folderSelectorVm.GetPickedPathOnSuccess();
        }
    }
}
