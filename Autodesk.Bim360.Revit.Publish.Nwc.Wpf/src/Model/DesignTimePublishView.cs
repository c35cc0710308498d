/*
 * Immutable publish view holding an identifier, name and view type. Only null is rejected, so
 * empty or whitespace names such as "" and " " are accepted.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

[ExcludeFromCodeCoverage]
internal class DesignTimePublishView : IPublishView
{
    public DesignTimePublishView(string uniqueId, string name, ViewType type)
    {
        Check.IsNotNull(uniqueId, "uniqueId");
        Check.IsNotNull(name, "name");
        UniqueId = uniqueId;
        Name = name;
        ViewType = type;
    }

    /// <inheritdoc />
    public string UniqueId { get; }

    /// <inheritdoc />
    public string Name { get; }

    /// <inheritdoc />
    public ViewType ViewType { get; }

    /// <inheritdoc />
    public int ViewTypeOrder => (int)ViewType;
}
