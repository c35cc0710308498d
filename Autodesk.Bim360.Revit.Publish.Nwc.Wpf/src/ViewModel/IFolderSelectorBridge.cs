namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Bridge that lets the export selector's view model ask its view for the folder selector window.
/// </summary>
public interface IFolderSelectorBridge : IModalWindowBridge<FolderSelectorBridgeEventArgs, string>
{
}
