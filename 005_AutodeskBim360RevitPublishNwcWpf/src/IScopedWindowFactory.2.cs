namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf;

/// <summary>
/// Constructor for IScopedObject types, to be used for main window creation because
/// it's only then when view model has been allocated. Abstracted behind an interface
/// because we don't want to test with both view and (App.MainWin or whatever), and
/// can just mock this instead with a view instance.
/// </summary>
public interface IScopedWindowFactory
{
    /// <summary>
    /// Gets a hold-able object with a folder selector of a correct type with appropriate DI.
    /// </summary>
    IScopedObject<IFolderSelectorWindowCreator> GetFolderSelectorCreator();

    /// <summary>
    /// Gets a hold-able object with an exporter selector of a correct type with appropriate DI.
    /// </summary>
    IScopedObject<IExportSelectorWindowCreator> GetExportSelectorCreator();

    /// <summary>
    /// Gets a hold-able object with an export progress of a correct type with appropriate DI.
    /// </summary>
    IScopedObject<IExportProgressWindowCreator> GetExportProgressCreator();
}
