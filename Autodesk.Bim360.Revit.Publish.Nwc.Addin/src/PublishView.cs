/*
 * Captures one Revit view for the publish UI at construction time. It holds the view's unique id,
 * a name cleaned into a valid file name, the view type converted to the UI model's enum, and the
 * Revit enum's integer value.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Revit.DB;
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class PublishView : IRevitPublishView
    {
        internal PublishView(IViewFilter viewFilter, IFileNameChecker nameFixer, View view)
        {
            viewFilter.IsNotNull(nameof(viewFilter));
            view.IsNotNull(nameof(view));

            RevitView = view;
            UniqueId = view.UniqueId;
            // The name is the view's title stripped to a valid file name, so it can differ from
            // the title Revit shows.
            Name = nameFixer.StripNameToValidFileName(view.Title);
            // ConvertViewType throws NotSupportedException for unmapped types, which is why
            // PublishSet filters views before creating this object.
            ViewType = viewFilter.ConvertViewType(view.ViewType);
            // The raw integer of Revit's ViewType enum, so any ordering by this value follows
            // Revit's enum order.
            ViewTypeOrder = (int) view.ViewType;
        }

        public View RevitView { get; }
        public string UniqueId { get; }
        public string Name { get; }
        public Wpf.Model.ViewType ViewType { get; }
        public int ViewTypeOrder { get; }
    }
}
