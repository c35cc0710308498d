using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Interface for an accessor to query Revit for relevant data.
/// </summary>
public interface IRevitPublishSetsAccessor
{
    /// <summary>
    /// Gets all the published sets.
    /// </summary>
    IReadOnlyCollection<IPublishSet> GetPublishSets();
}
