/*
 * Maps Revit view types to the UI model's ViewType for ten supported kinds: sheets, floor,
 * ceiling, engineering and area plans, 3D views, elevations, sections, details and drafting views.
 * FilterViewType and ConvertViewType share one switch, so a type passes the filter exactly when
 * conversion succeeds, and adding a case updates both.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class ViewFilter : IViewFilter
    {
        public ViewType ConvertViewType(Autodesk.Revit.DB.ViewType type)
        {
            // ConvertEnum gives null for any unmapped type; a schedule view, for example, reaches
            // the throw below with its type name in the message.
            var returnVal = ConvertEnum(type);
            if(returnVal != null)
            {
                return (ViewType)returnVal;
            }

            throw new System.NotSupportedException($"View type {type} is not currently supported");
        }

        /// <summary>
        /// PublishSet uses this to drop views before PublishView converts their types.
        /// </summary>
        public bool FilterViewType(Autodesk.Revit.DB.ViewType type) => ConvertEnum(type) != null;

        private static ViewType? ConvertEnum(Autodesk.Revit.DB.ViewType type)
        {
            switch (type)
            {
                case Autodesk.Revit.DB.ViewType.DrawingSheet:
                    return ViewType.DrawingSheet;
                case Autodesk.Revit.DB.ViewType.FloorPlan:
                    return ViewType.FloorPlan;
                case Autodesk.Revit.DB.ViewType.CeilingPlan:
                    return ViewType.CeilingPlan;
                case Autodesk.Revit.DB.ViewType.ThreeD:
                    return ViewType.ThreeD;
                case Autodesk.Revit.DB.ViewType.Elevation:
                    return ViewType.Elevation;
                case Autodesk.Revit.DB.ViewType.Section:
                    return ViewType.Section;
                case Autodesk.Revit.DB.ViewType.Detail:
                    return ViewType.Detail;
                case Autodesk.Revit.DB.ViewType.EngineeringPlan:
                    return ViewType.EngineeringPlan;
                case Autodesk.Revit.DB.ViewType.AreaPlan:
                    return ViewType.AreaPlan;
                case Autodesk.Revit.DB.ViewType.DraftingView:
                    return ViewType.DraftingView;
                // The default case covers every other Revit view type, including any values added
                // to Revit's enum in the future.
                default:
                    return null;
            }
        }
    }
}
