/*
 * Immutable publish set that stores the identifier, name and view collection it is given. The
 * checks reject only null, so empty names and empty view collections are accepted.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

[ExcludeFromCodeCoverage]
internal class DesignTimePublishSet : IPublishSet
{
    public DesignTimePublishSet(string uniqueId, string name, IReadOnlyCollection<IPublishView> views)
    {
        Check.IsNotNull(uniqueId, "uniqueId");
        Check.IsNotNull(name, "name");
        // The collection is kept by reference, not copied, so later changes to the caller's list
        // show through Views.
        Check.IsNotNull(views, "views");
        UniqueId = uniqueId;
        Name = name;
        Views = views;
    }

    /// <inheritdoc />
    public string UniqueId { get; }

    /// <inheritdoc />
    public string Name { get; }

    /// <inheritdoc />
    public IReadOnlyCollection<IPublishView> Views { get; }
}
