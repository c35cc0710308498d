// Stand-in for the CAD host's API: a model document that holds elements and exports views to
// NWC files.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly List<Element> _elements = [];

        /// <summary>
        /// The model's file path; empty while the model is unsaved.
        /// </summary>
        public string PathName { get; set; } = "";

        public bool IsModelInCloud { get; set; }

        internal IEnumerable<Element> Elements => _elements;

        /// <summary>
        /// Puts an element into the model, as the host does when one is created.
        /// </summary>
        public T Add<T>(T element) where T : Element
        {
            element.Id = new ElementId(_elements.Count + 1);
            _elements.Add(element);
            return element;
        }

        public Element? GetElement(string uniqueId) => _elements.FirstOrDefault(e => e.UniqueId == uniqueId);

        /// <summary>
        /// Writes &lt;name&gt;.nwc into the folder for the view that the options name.
        /// </summary>
        public bool Export(string folder, string name, NavisworksExportOptions options)
        {
            var view = _elements.OfType<View>().FirstOrDefault(v => v.Id.Equals(options.ViewId));
            if (options.ExportScope != NavisworksExportScope.View || view == null)
            {
                throw new System.InvalidOperationException("The options name no view of this document");
            }

            File.WriteAllText(Path.Combine(folder, name + ".nwc"),
                $"view: {view.Title}\ncoordinates: {options.Coordinates}\nparameters: {options.Parameters}\n");
            return true;
        }
    }
}
