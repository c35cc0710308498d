/*
 * Code-behind for a progress user control whose constructor only loads the content defined in its
 * markup.
 */
using System.Windows.Controls;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View {
    /// <summary>
    /// Interaction logic for ExportProgress.xaml
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class ExportProgress : UserControl {
        public ExportProgress() {
            InitializeComponent();
        }
    }
}
