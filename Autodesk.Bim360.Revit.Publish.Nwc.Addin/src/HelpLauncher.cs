/*
 * Opens Revit contextual help for the context id passed in, by creating a ContextualHelp of the
 * ContextId kind and launching it straight away.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Revit.UI;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class HelpLauncher : IHelpLauncher
    {
        public void Launch(string helpContextId)
        {
            var contextualHelp = new ContextualHelp(ContextualHelpType.ContextId, helpContextId);
            contextualHelp.Launch();
        }
    }
}
