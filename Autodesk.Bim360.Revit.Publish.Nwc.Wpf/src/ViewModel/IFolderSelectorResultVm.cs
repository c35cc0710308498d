namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

/// <summary>
/// The result side of the folder selector: a true DialogResult pairs with a picked path, and
/// anything else gives null.
/// </summary>
public interface IFolderSelectorResultVm
{
    /// <summary>
    /// Gets the dialog result.
    /// </summary>
    bool? DialogResult
    {
        get;
    }

    /// <summary>
    /// Gets the picked path (if available).
    /// </summary>
    /// <returns>Picked path on OK/Select; otherwise null.</returns>
    string? GetPickedPathOnSuccess();
}
