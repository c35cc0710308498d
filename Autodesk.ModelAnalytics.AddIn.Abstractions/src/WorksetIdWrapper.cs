/*
 * Wraps a Revit WorksetId and exposes only its integer value to callers.
 */
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class WorksetIdWrapper : IWorksetId
	{
		private readonly WorksetId worksetId;

		public WorksetIdWrapper(WorksetId worksetId)
		{
			this.worksetId = worksetId;
		}

		public int IntegerValue => worksetId.IntegerValue;
	}
}
