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
            // Focus starts inside the selector, so F1 reaches its help context id rather than the
            // window's own Help binding.
            Loaded += (sender, e) => SetsBox.Focus();
        }
    }
}
