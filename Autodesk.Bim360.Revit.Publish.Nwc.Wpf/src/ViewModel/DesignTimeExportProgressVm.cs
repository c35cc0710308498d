using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
	/// <summary>
	/// The design time export progress VM
	/// </summary>
	/// <seealso cref="ExportProgressVm" />
	[ExcludeFromCodeCoverage (Justification = "Design time access")]
	internal class DesignTimeExportProgressVm : ExportProgressVm
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DesignTimeExportProgressVm" /> class.
		/// </summary>
		public DesignTimeExportProgressVm() : base (new DesignTimeExportExecutorFactory().GetExporters (null))
		{

		}
	}
}
