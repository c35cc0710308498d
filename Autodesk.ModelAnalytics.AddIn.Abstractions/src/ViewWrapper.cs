/*
 * Base wrapper for all views that exposes discipline, template flag and view type as the add-in's
 * own enums.
 */
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class ViewWrapper : ElementWrapper, IView
	{
		private readonly View view;

		public ViewWrapper(View view) : base(view)
		{
			this.view = view;
		}

		/// <summary>
		/// Both enums here are cast by underlying number, so the add-in's ViewDiscipline and
		/// ViewType must keep Revit's values.
		/// </summary>
		public ViewDiscipline Discipline => (ViewDiscipline) view.Discipline;

		public bool IsTemplate => view.IsTemplate;

		public ViewType ViewType => (ViewType) view.ViewType;
	}
}
