/*
 * Concrete Revit command that runs PublishNwcCommand through the shared base class. CommandId is
 * used both as the journal key suffix and as the ribbon button's internal name, so changing it
 * changes both.
 */
using Autodesk.Revit.Attributes;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using JetBrains.Annotations;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [ExcludeFromCodeCoverage]
    [UsedImplicitly]
    public class RevitCommandPublishNwc : RevitCommand<PublishNwcCommand>
    {
        internal const string CommandId = "Bim360PublishNwc10931775-aa3e-40c4-83bd-a8217aa25c39";
        protected override string CommandName => CommandId;
    }
}
