/*
 * Wrapper that Wrap assigns to drafting views; all members come from ViewWrapper.
 */
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class ViewDraftingWrapper : ViewWrapper, IViewDrafting
	{
		private readonly ViewDrafting view;

		public ViewDraftingWrapper(ViewDrafting view) : base(view)
		{
			this.view = view;
		}
	}
}
