/*
 * Wraps one Revit view/sheet set for publishing. It keeps the Revit set, its unique id and name,
 * and a list of PublishView built from the set's views. Only views whose type the view filter
 * accepts are kept, so views of unsupported types never reach PublishView, whose type conversion
 * would throw on them.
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
    internal class PublishSet : IRevitPublishSet
    {
        internal PublishSet(
            IViewFilter viewFilter,
            IFileNameChecker nameFixer,
            ViewSheetSet set)
        {
            viewFilter.IsNotNull(nameof(viewFilter));
            set.IsNotNull(nameof(set));

            RevitViewSet = set;
            UniqueId = set.UniqueId;
            Name = set.Name;
            // Cast<View> requires every member of set.Views to be a View. The list is built once
            // here, so later changes to the Revit set are not seen through this object.
            Views = set.Views
                .Cast<View>()
                .Where(v => viewFilter.FilterViewType(v.ViewType))
                .Select(v => new PublishView(viewFilter, nameFixer, v))
                .ToList();
        }

        public ViewSheetSet RevitViewSet { get; }
        public string UniqueId { get; }
        public string Name { get; }
        public IReadOnlyCollection<IPublishView> Views { get; }
    }
}
