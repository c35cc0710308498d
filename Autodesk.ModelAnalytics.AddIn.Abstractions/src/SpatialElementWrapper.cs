/*
 * Shared base for the room and space wrappers that reads area and number from the underlying Revit
 * SpatialElement.
 */
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class SpatialElementWrapper : ElementWrapper, ISpatialElement
	{
		private readonly SpatialElement spatialElement;

		public SpatialElementWrapper(SpatialElement spatialElement) : base(spatialElement)
		{
			this.spatialElement = spatialElement;
		}

		public double Area => spatialElement.Area;

		public string Number => spatialElement.Number;
	}
}
