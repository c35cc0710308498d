/*
 * Shows the export selector dialog modally and turns its outcome into export instructions. One
 * injected view model is handed to the window and then queried after the modal call returns, so
 * the dialog result and instructions reflect what happened in that window.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    public class ExportSelectorWindowCreator : IExportSelectorWindowCreator
    {
        private readonly IExportSelectorModalWindowCreator _windowCreator;
        private readonly IExportSelectorResultVm _selectorViewModel;
        private readonly IWindowOwnerProvider _windowOwner;

        public ExportSelectorWindowCreator(IExportSelectorModalWindowCreator windowCreator,
            IExportSelectorResultVm selectorViewModel, IWindowOwnerProvider windowOwner)
        {
            windowCreator.IsNotNull(nameof(windowCreator));
            selectorViewModel.IsNotNull(nameof(selectorViewModel));
            windowOwner.IsNotNull(nameof(windowOwner));

            _windowCreator = windowCreator;
            _selectorViewModel = selectorViewModel;
            _windowOwner = windowOwner;
        }

        public IExportInstructions ShowWindow(IWpfDependencyObject source)
        {
            // The same view model instance is reused across calls on this creator, so a second
            // call sees any state left by the first.
            var selectorWindow = _windowCreator.CreateWindow(_selectorViewModel);
            selectorWindow.ShowModal(_windowOwner, source);
            // Only a dialog result of true asks the view model for instructions. Null or false
            // returns null, which PublishNwcCommand reports as a cancel.
            return _selectorViewModel.DialogResult != true ? null : _selectorViewModel.GetExportInstructionsOnSuccess();
        }
    }
}
