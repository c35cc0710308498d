namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// Represents a view model's contract for folder selection.
/// </summary>
public interface IFolderSelectorVm : IFolderSelectorResultVm
{
    /// <summary>
    /// Gets the default folder path. May be null.
    /// </summary>
    string? DefaultFolderPath
    {
        get;
    }

    /// <summary>
    /// Marks action as cancelled, used for DialogResult=false.
    /// </summary>
    void SetCancelled();

    /// <summary>
    /// Sets the internal state for picked path from user interaction.
    /// </summary>
    void SetPickedPath(string? parsedPath);
}
