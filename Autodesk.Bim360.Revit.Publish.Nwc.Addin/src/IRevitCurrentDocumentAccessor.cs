using Autodesk.Revit.DB;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// The document the current command works on.
    /// </summary>
    public interface IRevitCurrentDocumentAccessor
    {
        Document CurrentDbDocument { get; }
    }
}
