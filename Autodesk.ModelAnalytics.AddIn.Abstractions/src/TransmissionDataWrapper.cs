/*
 * Wraps the transmission data read by the factory's ReadTransmissionData, which may be null.
 * Callers check IsNull before requesting a reference.
 */
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class TransmissionDataWrapper : ITransmissionData
	{
		private readonly TransmissionData data;

		public TransmissionDataWrapper(TransmissionData data)
		{
			this.data = data;
		}

		public bool IsNull => data == null;

		/// <summary>
		/// This dereferences data without checking it, so IsNull must be false. The id must be an
		/// ElementIdWrapper, or the cast throws.
		/// </summary>
		public IExternalFileReference GetDesiredReferenceData(IElementId elementId)
		{
			return new ExternalFileReferenceWrapper(data.GetDesiredReferenceData(((ElementIdWrapper) elementId).ElementId));
		}
	}
}
