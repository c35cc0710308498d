/*
 * Enumerates the kinds of model data that can be collected, giving each a fixed integer and a
 * Description attribute holding its readable name. Values run from 0 to 18, with Unknown at -1.
 * The instance and type parameter entries are marked Obsolete, with a message saying parameters
 * will not be collected.
 */
using System;
using System.ComponentModel;

namespace Autodesk.ModelAnalytics.AddIn.Data
{
    public enum DataCollectionCategory
    {
        /// <summary>
        /// Lies outside the 0 to 18 range and has no Description, so it has no readable name.
        /// </summary>
        Unknown = -1,

        [Description("Areas")]
        Areas = 0,

        [Description("CAD Imports")]
        CADImports = 1,

        [Description("CAD Links")]
        CADLinks = 2,

        [Description("Drafting Views")]
        DraftingViews = 3,

        [Description("Images")]
        Images = 4,

        [Description("Instance Parameters")]
        [Obsolete("Parameters are no longer supported and will not be collected")]
        InstanceParameters = 5,

        [Description("Levels")]
        Levels = 6,

        [Description("Loadable Families")]
        LoadableFamilies = 7,

        [Description("Plan Regions")]
        PlanRegions = 8,

        [Description("Revisions")]
        Revisions = 9,

        [Description("Revit Links")]
        RevitLinks = 10,

        [Description("Rooms")]
        Rooms = 11,

        [Description("Schedules")]
        Schedules = 12,

        [Description("Sheets")]
        Sheets = 13,

        [Description("Spaces")]
        Spaces = 14,

        [Description("System Families")]
        SystemFamilies = 15,

        [Description("Type Parameters")]
        [Obsolete("Parameters are no longer supported and will not be collected")]
        TypeParameters = 16,

        [Description("Worksets")]
        Worksets = 17,

        /// <summary>
        /// This is the highest value, and the sequence from 0 up to it has no gaps.
        /// </summary>
        [Description("Family Instances")]
        FamilyInstances = 18
    }
}
