/*
 * A child window whose context help override only returns true and does nothing else.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.UI.Windows;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
    [ExcludeFromCodeCoverage]
    public class AutodeskChildWindow : ChildWindow
    {
        protected override bool OnContextHelp()
        {
            return true;
        }
    }
}
