/*
 * Lets a view-model get a modal result from its view through an event. The subclass builds the
 * arguments, a handler shows the window, sets Handled and fills ModalResult, and the result comes
 * back synchronously.
 */
using System;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     Provides the service required to show a modal and return a value from the ViewModel
    /// </summary>
    internal abstract class ModalBridge<TEventArgs, TResult> : IModalWindowBridge<TEventArgs, TResult>
        where TEventArgs : ModalWindowBridgeEventArgs<TResult>
    {
        public abstract TResult RaiseShowWindow();

        protected TResult RaiseShowWindow(TEventArgs args)
        {
            if (ShowWindow == null)
                throw new InvalidOperationException(
                    "Failed to correctly set up folder selector view bridge eventing");

            ShowWindow(this, args);

            // A handler that ignores the request leaves Handled false, and this throws instead of
            // returning a default result.
            if (!args.Handled) 
                throw new InvalidOperationException(
                    "Failed to correctly set up folder selector view bridge weak eventing");
            
            return args.ModalResult;
        }

        public event EventHandler<TEventArgs> ShowWindow;
    }
}
