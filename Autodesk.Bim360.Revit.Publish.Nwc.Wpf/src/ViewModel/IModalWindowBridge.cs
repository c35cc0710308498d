using System;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Interface for a modal window bridging mechanism. Allows pumping of events
/// for window creation/destruction using the view model by setting it as a resource
/// from a page load.
/// </summary>
/// <typeparam name="TEventArgs">Type of event arguments to exchange.</typeparam>
/// <typeparam name="TResult">Resulting value as passed through response.</typeparam>
public interface IModalWindowBridge<TEventArgs, out TResult> where TEventArgs : ModalWindowBridgeEventArgs<TResult>
{
    /// <summary>
    /// Raises the ShowWindow event, passing a result back.
    /// </summary>
    TResult RaiseShowWindow();

    /// <summary>
    /// Gets raised to signal the window should be created and modality should occur.
    /// </summary>
    event EventHandler<TEventArgs>? ShowWindow;
}
