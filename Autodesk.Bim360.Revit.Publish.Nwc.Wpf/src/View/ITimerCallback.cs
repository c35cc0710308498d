namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Interface representing a callback handler for something that needs a timer callback that runs
/// on a messaging context thread (Dispatcher.DoEvents for Revit vs ExternalEvent). Used instead of
/// DispatcherPriority.ApplicationIdle since we want something that runs at anytime when the message
/// queue is unblocked, not at some arbitrary time after it becomes idle.
/// </summary>
public interface ITimerCallback
{
    void Execute();
}
