/*
 * Holds a Revit SiteLocation and returns its latitude and longitude unconverted; GetSiteLatLon in
 * the factory converts them to degrees.
 */
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class SiteLocationWrapper : ISiteLocation
	{
		private readonly SiteLocation location;

		public SiteLocationWrapper(SiteLocation location)
		{
			this.location = location;
		}

		public double Latitude => location.Latitude;

		public double Longitude => location.Longitude;
	}
}
