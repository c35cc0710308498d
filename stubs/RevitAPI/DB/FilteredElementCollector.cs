// Stand-in for the CAD host's API: finds a document's elements by class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector(Document document) : IEnumerable<Element>
    {
        /// <summary>
        /// With no filter this collector yields every element; the host's collector throws when
        /// iterated unfiltered.
        /// </summary>
        private Func<Element, bool> _filter = _ => true;

        public FilteredElementCollector OfClass(Type type)
        {
            var previous = _filter;
            _filter = e => previous(e) && type.IsInstanceOfType(e);
            return this;
        }

        public IEnumerator<Element> GetEnumerator() => document.Elements.Where(_filter).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
