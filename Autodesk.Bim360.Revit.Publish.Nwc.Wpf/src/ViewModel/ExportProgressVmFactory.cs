using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
	/// <summary>
	/// This type is responsible for construction of export progress context objects
	/// </summary>
	/// <seealso cref="IExportProgressVmFactory" />
	internal class ExportProgressVmFactory : IExportProgressVmFactory
	{
		/// <summary>
		/// The executor factory
		/// </summary>
		private readonly IExportExecutorFactory _executorFactory;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportProgressVmFactory" /> class.
		/// </summary>
		/// <param name="executorFactory">The executor factory.</param>
		public ExportProgressVmFactory (IExportExecutorFactory executorFactory)
		{
			Check.IsNotNull (executorFactory, nameof (executorFactory));
			_executorFactory = executorFactory;
		}

		/// <summary>
		/// Creates a new IExportProgressVm invocable context object
		/// </summary>
		/// <param name="instructions">The instructions.</param>
		/// <returns>A IExportProgressVm instance</returns>
		public IExportProgressResultVm CreateVm (IExportInstructions instructions)
		{
			// Exporters are built once per dialog from the instructions and then run in their list
			// order.
			return new ExportProgressVm (_executorFactory.GetExporters (instructions));
		}
	}
}
