/*
 * Wraps a sheet and exposes its sheet number and the ids of the views placed on it.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class ViewSheetWrapper : ViewWrapper, IViewSheet
	{
		private readonly ViewSheet sheet;

		public ViewSheetWrapper(ViewSheet sheet) : base(sheet)
		{
			this.sheet = sheet;
		}

		public string SheetNumber => sheet.SheetNumber;

		public IEnumerable<IElementId> GetAllPlacedViews()
		{
			// Select is deferred, so the ids are wrapped only when the result is enumerated. Each
			// enumeration creates new wrappers and needs Instance to be set at that time.
			return sheet.GetAllPlacedViews().Select(id => RevitFactoryBase.Instance.WrapElementId(id));
		}
	}
}
