/*
 * Immutable holder for the ExternalCommandData of one command run. It rejects null at
 * construction, so the accessors read Current without checking it.
 */
using Autodesk.Revit.UI;
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class RevitCurrentCommandData : IRevitCurrentCommandData
    {
        public RevitCurrentCommandData(ExternalCommandData commandData)
        {
            commandData.IsNotNull(nameof(commandData));

            Current = commandData;
        }

        public ExternalCommandData Current { get; }
    }
}
