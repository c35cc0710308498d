/*
 * Exports one Revit view of a document to a Navisworks file in a target folder. The constructor
 * resolves the view from its unique id and throws if the id does not name a View, so a constructed
 * executor always holds a view. Export then builds options scoped to that view and writes
 * TargetFilename into the folder.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Revit.DB;
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    public class ExportExecutor : IExportExecutor
    {
        private readonly Document _document;
        private readonly string _targetFolderPath;
        private readonly View _view;

        public ExportExecutor(Document document, string targetFolderPath, string uniqueViewId, string viewFilename)
        {
            document.IsNotNull(nameof(document));
            targetFolderPath.IsNotNullOrWhitespace(nameof(targetFolderPath));
            uniqueViewId.IsNotNullOrWhitespace(nameof(uniqueViewId));
            viewFilename.IsNotNullOrWhitespace(nameof(viewFilename));

            _document = document;
            _targetFolderPath = targetFolderPath;
            TargetFilename = viewFilename;

            // GetElement with a string looks the element up by unique id; a missing element or a
            // non-View element becomes null through the `as` cast.
            var view = _document.GetElement(uniqueViewId) as View;
            if (view == null)
            {
                throw new System.InvalidOperationException("Error handling goes here");
            }
            _view = view;
            // InputViewName comes from the view's title, not from the filename passed in, so the
            // two can differ.
            InputViewName = _view.Title;
        }

        public string TargetFilename { get; }
        public string InputViewName { get; }

        public void Export()
        {
            // ExportScope View together with ViewId limits the export to this one view. The other
            // flags carry element properties, ids, rooms, URLs and linked CAD content into the
            // file, using shared coordinates.
            var options = new NavisworksExportOptions
            {
                ExportScope = NavisworksExportScope.View,
                ViewId = _view.Id,
                Coordinates = NavisworksCoordinates.Shared,
                Parameters = NavisworksParameters.All,
                ConvertElementProperties = true,
                ConvertLinkedCADFormats = true,
                ExportElementIds = true,
                ExportRoomAsAttribute = true,
                ExportRoomGeometry = true,
                ExportUrls = true,
                FacetingFactor = 1.0,
                FindMissingMaterials = true
            };

            // Any exception thrown by Revit's exporter propagates to the caller unchanged.
            _document.Export(_targetFolderPath, TargetFilename, options);
        }
    }
}
