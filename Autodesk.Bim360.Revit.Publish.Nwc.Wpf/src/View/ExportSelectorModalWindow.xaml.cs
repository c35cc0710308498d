/*
 * Code-behind for a modal child window that adds no logic of its own; its constructor only loads
 * the layout declared in XAML.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
    /// <summary>
    /// Interaction logic for ExportSelectorModalWindow.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ExportSelectorModalWindow : AutodeskChildWindow
    {
        public ExportSelectorModalWindow()
        {
            // Builds the XAML-declared elements, so named controls stay null until this runs.
            InitializeComponent();
        }
    }
}
