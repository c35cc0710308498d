// Stand-in for the CAD host's API: the options of an NWC export and whether the exporter is
// installed.
namespace Autodesk.Revit.DB
{
    public enum NavisworksExportScope
    {
        Model,
        View
    }

    public enum NavisworksCoordinates
    {
        Internal,
        Shared
    }

    public enum NavisworksParameters
    {
        None,
        All
    }

    public class NavisworksExportOptions
    {
        public NavisworksExportScope ExportScope { get; set; }
        public ElementId ViewId { get; set; } = new(-1);
        public NavisworksCoordinates Coordinates { get; set; }
        public NavisworksParameters Parameters { get; set; }
        public bool ConvertElementProperties { get; set; }
        public bool ConvertLinkedCADFormats { get; set; }
        public bool ExportElementIds { get; set; }
        public bool ExportRoomAsAttribute { get; set; }
        public bool ExportRoomGeometry { get; set; }
        public bool ExportUrls { get; set; }
        public double FacetingFactor { get; set; }
        public bool FindMissingMaterials { get; set; }
    }

    public static class OptionalFunctionalityUtils
    {
        /// <summary>
        /// Whether the NWC exporter is installed; a host, a test or the example sets it.
        /// </summary>
        public static bool NavisworksExporterAvailable { get; set; } = true;

        public static bool IsNavisworksExporterAvailable() => NavisworksExporterAvailable;
    }
}
