// Stand-in for the CAD host's API: the elements a document holds (views and view sets) and
// their ids.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ElementId(long value)
    {
        public long Value { get; } = value;

        public override bool Equals(object? obj) => obj is ElementId other && other.Value == Value;

        public override int GetHashCode() => Value.GetHashCode();
    }

    public abstract class Element(string uniqueId, string name)
    {
        public ElementId Id { get; internal set; } = new(-1);

        public string UniqueId { get; } = uniqueId;

        public string Name { get; } = name;
    }

    /// <summary>
    /// Only eleven view types here; the host's own ViewType has more members, such as Legend.
    /// </summary>
    public enum ViewType
    {
        FloorPlan,
        CeilingPlan,
        Elevation,
        ThreeD,
        Schedule,
        DrawingSheet,
        DraftingView,
        EngineeringPlan,
        AreaPlan,
        Section,
        Detail
    }

    public class View(string uniqueId, string title, ViewType viewType) : Element(uniqueId, title)
    {
        /// <summary>
        /// Title is just the name in this stub, while the host's view title also carries the view
        /// type, as in "Floor Plan: Level 1".
        /// </summary>
        public string Title => Name;

        public ViewType ViewType { get; } = viewType;
    }

    public class ViewSet : IEnumerable
    {
        private readonly List<View> _views = [];

        public bool Insert(View view)
        {
            _views.Add(view);
            return true;
        }

        public IEnumerator GetEnumerator() => _views.GetEnumerator();
    }

    /// <summary>
    /// A saved set of views.
    /// </summary>
    public class ViewSheetSet : Element
    {
        public ViewSheetSet(string uniqueId, string name, params View[] views) : base(uniqueId, name)
        {
            foreach (var view in views)
            {
                Views.Insert(view);
            }
        }

        public ViewSet Views { get; } = new();
    }

    public class ElementSet
    {
    }
}
