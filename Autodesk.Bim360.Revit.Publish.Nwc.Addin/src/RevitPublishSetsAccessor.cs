/*
 * Lists the view/sheet sets saved in the current document as publish sets. It collects every
 * ViewSheetSet element with a FilteredElementCollector and wraps each one in a PublishSet, which
 * keeps only views of supported types and cleans their names. The view filter and name checker
 * held here are passed to every set.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Revit.DB;
using Autodesk.Extensions;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class RevitPublishSetsAccessor : IRevitPublishSetsAccessor
    {
        private readonly IRevitCurrentDocumentAccessor _currentDocumentAccessor;
        private readonly IViewFilter _viewFilter;
        private readonly IFileNameChecker _nameFixer;

        public RevitPublishSetsAccessor(
            IRevitCurrentDocumentAccessor currentDocumentAccessor,
            IViewFilter viewFilter,
            IFileNameChecker nameFixer)
        {
            currentDocumentAccessor.IsNotNull(nameof(currentDocumentAccessor));
            viewFilter.IsNotNull(nameof(viewFilter));
            nameFixer.IsNotNull(nameof(nameFixer));

            _currentDocumentAccessor = currentDocumentAccessor;
            _viewFilter = viewFilter;
            _nameFixer = nameFixer;
        }

        public IReadOnlyCollection<IPublishSet> GetPublishSets()
        {
            // The collector is built against the document current at call time, so each call runs
            // a fresh query.
            var collector = new FilteredElementCollector(_currentDocumentAccessor.CurrentDbDocument)
                .OfClass(typeof(ViewSheetSet));

            // A set whose views are all of unsupported types still appears, with an empty Views
            // list.
            return collector.Cast<ViewSheetSet>()
                .Select(vs => new PublishSet(_viewFilter, _nameFixer, vs))
                .Cast<IPublishSet>()
                .ToList();
        }
    }
}
