namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Interface for a publish view.
/// </summary>
public interface IPublishView
{
    /// <summary>
    /// Gets a unique identifier for this view.
    /// </summary>
    string UniqueId
    {
        get;
    }

    /// <summary>
    /// Gets a name for this view.
    /// </summary>
    string Name
    {
        get;
    }

    /// <summary>
    /// Gets type of a view, as inputted by the user.
    /// </summary>
    ViewType ViewType
    {
        get;
    }

    /// <summary>
    /// Gets the ordering of view type.
    /// </summary>
    int ViewTypeOrder
    {
        get;
    }
}
