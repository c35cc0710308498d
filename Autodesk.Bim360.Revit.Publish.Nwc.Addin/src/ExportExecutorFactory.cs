/*
 * Turns export instructions into one ExportExecutor per requested view, all against the current
 * document and the same target folder. For each Views entry, the key is passed as the view's
 * unique id and the value as the output filename.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class ExportExecutorFactory : IExportExecutorFactory
    {
        private readonly IRevitCurrentDocumentAccessor _currentDocumentAccessor;

        public ExportExecutorFactory(IRevitCurrentDocumentAccessor currentDocumentAccessor)
        {
            currentDocumentAccessor.IsNotNull(nameof(currentDocumentAccessor));

            _currentDocumentAccessor = currentDocumentAccessor;
        }

        public IReadOnlyList<IExportExecutor> GetExporters(IExportInstructions instructions)
        {
            var folderPath = instructions.TargetFolderPath;
            var document = _currentDocumentAccessor.CurrentDbDocument;

            // ToList builds every executor at once, so an id that names no view throws here,
            // before any export starts, and no partial list is returned.
            return instructions.Views.Select(x => new ExportExecutor(document, folderPath, x.Key, x.Value))
                .ToList();
        }
    }
}
