/*
 * Shows the export progress dialog modally for one set of export instructions and reports whether
 * it ended with a positive result. The progress view model is built from the instructions by the
 * factory and wrapped in a window by the modal window creator. The window is shown over the owner
 * from the window owner provider, and the view model's dialog result is read after the modal call
 * returns.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <inheritdoc />
    public class ExportProgressWindowCreator : IExportProgressWindowCreator
    {
        private readonly IExportProgressModalWindowCreator _windowCreator;
        private readonly IExportProgressVmFactory _progressVmFactory;
        private readonly IWindowOwnerProvider _windowOwner;

        public ExportProgressWindowCreator(IExportProgressModalWindowCreator windowCreator,
            IExportProgressVmFactory progressVmFactory, IWindowOwnerProvider windowOwner)
        {            
            windowCreator.IsNotNull(nameof(windowCreator));
            progressVmFactory.IsNotNull(nameof(progressVmFactory));
            windowOwner.IsNotNull(nameof(windowOwner));

            _windowCreator = windowCreator;
            _progressVmFactory = progressVmFactory;
            _windowOwner = windowOwner;
        }

        /// <summary>
        /// The view model is created fresh for each call, so every shown window starts from the
        /// given instructions.
        /// </summary>
        public bool ShowWindow(IWpfDependencyObject source, IExportInstructions instructions)
        {
            var progressVm = _progressVmFactory.CreateVm(instructions);
            var progressWindow = _windowCreator.CreateWindow(progressVm);
            progressWindow.ShowModal(_windowOwner, source);
            // A dialog result of null or false both yield false, and only true yields true.
            return progressVm.DialogResult == true;            
        }
    }
}
