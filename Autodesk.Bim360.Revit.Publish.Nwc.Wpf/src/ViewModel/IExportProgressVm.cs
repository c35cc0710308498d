using System.ComponentModel;
using System.Windows.Input;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Interface for export progress window's view model.
/// </summary>
public interface IExportProgressVm : IExportProgressResultVm, IModalWindowResultVm, INotifyPropertyChanging, INotifyPropertyChanged
{
    /// <summary>
    /// Runs when the progress view loads, before any timer work begins.
    /// </summary>
    ICommand OnLoadedCommand
    {
        get;
    }

    ICommand CancelCommand
    {
        get;
    }

    /// <summary>
    /// Invoked on the message thread while TimerEnabled is true, to advance the export one step at
    /// a time.
    /// </summary>
    ITimerCallback TimerCallback
    {
        get;
    }

    bool TimerEnabled
    {
        get;
    }

    /// <summary>
    /// Gets the current exporting export executor's target view name.
    /// </summary>
    string ExportInputViewName
    {
        get;
    }
        
    /// <summary>
    /// Gets the current exporting export executor's target file name.
    /// </summary>
    string ExportTargetFileName
    {
        get;
    }

    /// <summary>
    /// Gets the current exporting progress.
    /// </summary>
    double ExportProgress
    {
        get;
    }
}
