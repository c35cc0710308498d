/*
 * Wrapper that Wrap assigns to MEP spaces; its area and number come from SpatialElementWrapper.
 */
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class SpaceWrapper : SpatialElementWrapper, ISpace
	{
		private readonly Space space;

		public SpaceWrapper(Space space)  : base(space)
		{
			this.space = space;
		}
	}
}
