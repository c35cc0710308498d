using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
    /// <summary>
    /// Interaction logic for ExportSelector.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ExportSelector : UserControl
    {
        public ExportSelector()
        {
            // Builds the controls declared in ExportSelector.xaml. Named elements stay null until
            // this call has returned.
            InitializeComponent();
        }
    }
}
