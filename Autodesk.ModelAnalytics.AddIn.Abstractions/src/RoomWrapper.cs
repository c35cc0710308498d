/*
 * Wrapper that Wrap assigns to Revit rooms; its area and number come from SpatialElementWrapper.
 */
using Autodesk.Revit.DB.Architecture;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class RoomWrapper : SpatialElementWrapper, IRoom
	{
		private readonly Room room;

		public RoomWrapper(Room room): base(room)
		{
			this.room = room;
		}
	}
}
