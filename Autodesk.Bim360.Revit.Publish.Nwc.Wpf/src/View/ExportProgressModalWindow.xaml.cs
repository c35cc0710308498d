/*
 * Code-behind for a child window whose constructor only loads its markup layout; it is excluded
 * from code coverage.
 */
namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View {
    /// <summary>
    /// Interaction logic for ExportProgressModalWindow.xaml
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class ExportProgressModalWindow : AutodeskChildWindow {
        public ExportProgressModalWindow() {
            InitializeComponent();
        }
    }
}
