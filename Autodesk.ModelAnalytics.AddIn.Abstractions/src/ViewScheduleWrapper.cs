/*
 * Wraps a schedule view and adds whether it is the revision schedule placed in a title block.
 */
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class ViewScheduleWrapper : ViewWrapper, IViewSchedule
	{
		private readonly ViewSchedule schedule;

		public ViewScheduleWrapper(ViewSchedule schedule) : base(schedule)
		{
			this.schedule = schedule;
		}

		public bool IsTitleblockRevisionSchedule => schedule.IsTitleblockRevisionSchedule;
	}
}
