using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
	/// <summary>
	/// This type provides the design time export selector VM
	/// </summary>
	[ExcludeFromCodeCoverage (Justification = "Design time VM")]
	public class DesignTimeExportSelectorVm : ExportSelectorVm
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DesignTimeExportSelectorVm" /> class.
		/// </summary>
		public DesignTimeExportSelectorVm() :
			base (new DesignTimePublishSetsAccessor(), new PublishSetVmFactory (new PublishViewVmFactory()), new DesignTimeFileSystemInteractions(), new DesignTimeDefaultExportFolderProvider(), new FolderSelectorBridge (new DesignTimeScopedWindowFactory()), new ExportInstructionsFactory())
		{
		}
	}
}
