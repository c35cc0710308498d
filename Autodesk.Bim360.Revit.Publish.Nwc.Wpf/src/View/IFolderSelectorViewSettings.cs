namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Defines an interface for folder selector view's settings.
/// </summary>
public interface IFolderSelectorViewSettings
{
    /// <summary>
    /// Gets the title of the folder selector.
    /// </summary>
    string Title
    {
        get;
    }

    /// <summary>
    /// Gets the label for the OK/Select button.
    /// </summary>
    string OkButtonLabel
    {
        get;
    }
}
