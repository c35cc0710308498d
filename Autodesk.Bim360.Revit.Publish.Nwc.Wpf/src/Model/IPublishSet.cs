using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Interface for a custom publish set.
/// </summary>
public interface IPublishSet
{
    /// <summary>
    /// Gets the unique identifier for the set.
    /// </summary>
    string UniqueId
    {
        get;
    }

    /// <summary>
    /// Gets the name of the set.
    /// </summary>
    string Name
    {
        get;
    }

    /// <summary>
    /// Gets all views from this set.
    /// </summary>
    IReadOnlyCollection<IPublishView> Views
    {
        get;
    }
}
