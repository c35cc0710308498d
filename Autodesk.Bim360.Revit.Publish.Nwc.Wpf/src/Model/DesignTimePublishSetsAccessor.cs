/*
 * Builds a fixed, in-memory list of seven publish sets covering a range of contents for the
 * selector. A new list and new view objects are created on every call, except that within one call
 * a single view instance is shared by two sets.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

[ExcludeFromCodeCoverage]
public class DesignTimePublishSetsAccessor : IRevitPublishSetsAccessor
{
    /// <summary>
    /// Sets are returned unsorted (S2, S1, S4, S3, S5, S6, S7). "Publish Set 10" sorts before
    /// "Publish Set 2" in ordinal string order, but after it in numeric order. Set S1 holds
    /// thirteen views of many view types, including one name of well over 100 characters. Set S5
    /// holds an empty name and a single-space name that share the id "UniqueID_S5_V2". Set S6 has
    /// two different ids both named "View 6_1". Set S7 has no views. If both "View 6_1" views, or
    /// either S5 blank name, are passed on to ExportInstructions, its settings constructor throws
    /// InvalidOperationException.
    /// </summary>
    public IReadOnlyCollection<IPublishSet> GetPublishSets()
    {
        // The same instance is put into both "Publish Set 2" and "Publish Set 10", so the two sets
        // share its identifier "UniqueID_S2_V2" and its object identity.
        DesignTimePublishView overlap = new("UniqueID_S2_V2", "View 2_2", ViewType.ThreeD);
        return new List<IPublishSet>
        {
            new DesignTimePublishSet(
                "UniqueID_S2",
                "Publish Set 2",
                new List<IPublishView>
                {
                    new DesignTimePublishView("UniqueID_S2_V1", "View 2_1", ViewType.ThreeD),
                    overlap
                }),
            new DesignTimePublishSet(
                "UniqueID_S1",
                "Publish Set 1",
                new List<IPublishView>
                {
                    new DesignTimePublishView("UniqueID_S1_V1", "View 1_1", ViewType.CeilingPlan),
                    new DesignTimePublishView("UniqueID_S1_V2", "View 1_2", ViewType.FloorPlan),
                    new DesignTimePublishView("UniqueID_S1_V3", "View 1_3", ViewType.Elevation),
                    new DesignTimePublishView("UniqueID_S1_V4", "View 1_4", ViewType.DraftingView),
                    new DesignTimePublishView("UniqueID_S1_V5", "View 1_5", ViewType.DraftingView),
                    new DesignTimePublishView("UniqueID_S1_V6", "View 1_6", ViewType.ThreeD),
                    new DesignTimePublishView("UniqueID_S1_V7", "View 1_7", ViewType.FloorPlan),
                    new DesignTimePublishView("UniqueID_S1_V8", "Extremely long view name that is expected to add a good 100+ characters and be far too long for the dialog, " +
                                                                "hopefully engaging the scrollbar, making any list view or box grid width resize, and also cope if virtualized", ViewType.ThreeD),
                    new DesignTimePublishView("UniqueID_S1_V9", "View 1_9", ViewType.ThreeD),
                    new DesignTimePublishView("UniqueID_S1_V10", "View 1_10", ViewType.ThreeD),
                    new DesignTimePublishView("UniqueID_S1_V11", "View 1_11", ViewType.Detail),
                    new DesignTimePublishView("UniqueID_S1_V12", "View 1_12", ViewType.EngineeringPlan),
                    new DesignTimePublishView("UniqueID_S1_V13", "View 1_13", ViewType.Section)
                }),
            new DesignTimePublishSet(
                "UniqueID_S4",
                "Publish Set 10",
                new List<IPublishView>
                {
                    new DesignTimePublishView("UniqueID_S4_V1", "View 4_1", ViewType.EngineeringPlan),
                    overlap
                }),
            new DesignTimePublishSet(
                "UniqueID_S3",
                "Publish Set 3",
                new List<IPublishView>
                {
                    new DesignTimePublishView("UniqueID_S3_V1", "View 3_1", ViewType.Section),
                    new DesignTimePublishView("UniqueID_S3_V2", "View 3_2", ViewType.ThreeD)
                }),
            new DesignTimePublishSet(
                "UniqueID_S5",
                "Publish Set Empty Name",
                new List<IPublishView>
                {
                    new DesignTimePublishView("UniqueID_S5_V1", "View 5_1", ViewType.ThreeD),
                    new DesignTimePublishView("UniqueID_S5_V2", "", ViewType.CeilingPlan),
                    new DesignTimePublishView("UniqueID_S5_V2", " ", ViewType.Section)
                }),
            new DesignTimePublishSet(
                "UniqueID_S6",
                "Publish Set Duplicate Names",
                new List<IPublishView>
                {
                    new DesignTimePublishView("UniqueID_S6_V1", "View 6_1", ViewType.ThreeD),
                    new DesignTimePublishView("UniqueID_S6_V2", "View 6_1", ViewType.AreaPlan),
                    new DesignTimePublishView("UniqueID_S6_V3", "View 6_2", ViewType.ThreeD)
                }),
            new DesignTimePublishSet(
                "UniqueID_S7",
                "Publish Set No Views",
                new List<IPublishView>())
        };
    }
}
