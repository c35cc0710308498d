/*
 * Gives the document of the running command. Each read walks from the command data through the UI
 * application to the active UI document, with nothing cached, so the result follows whichever
 * document is active when read.
 */
using Autodesk.Revit.DB;
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class RevitCurrentDocumentAccessor : IRevitCurrentDocumentAccessor
    {
        private readonly IRevitCurrentCommandData _currentCommandData;

        public RevitCurrentDocumentAccessor(IRevitCurrentCommandData currentCommandData)
        {
            currentCommandData.IsNotNull(nameof(currentCommandData));

            _currentCommandData = currentCommandData;
        }

        public Document CurrentDbDocument
        {
            get
            {
                return _currentCommandData.Current.Application.ActiveUIDocument.Document;
            }
        }
    }
}
