using System;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     Provides a strongly typed pattern for raising a modal window from a WPF ViewModel for modal operation
    /// </summary>
    public class ModalWindowBridgeEventArgs<TResult> : EventArgs
    {
        /// <summary>
        ///     If this is false, the window subscriber should ignore the request (handled in the bridging object)
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        ///     Returns the result of the modal selection
        /// </summary>
        public TResult ModalResult { get; set; }
    }
}
