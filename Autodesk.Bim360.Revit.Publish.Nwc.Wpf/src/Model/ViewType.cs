namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Type of view in Revit.
/// </summary>
public enum ViewType
{
    /// <summary>
    /// The declared order gives each value's integer, which ViewTypeOrder exposes; reordering these
    /// members changes that ordering.
    /// </summary>
    DrawingSheet,
    DraftingView,
    Detail,
    Section,
    ThreeD,
    FloorPlan,
    CeilingPlan,
    Elevation,
    AreaPlan,
    EngineeringPlan,
}
