using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
	/// <summary>
	/// This type performs collection count validation
	/// </summary>
	/// <seealso cref="ValidationAttribute" />
	public class CollectionNotEmptyAttribute : ValidationAttribute
	{
		/// <summary>
		/// Determines whether the specified value of the object is valid.
		/// </summary>
		/// <param name="value">The value of the object to validate.</param>
		/// <returns>
		/// true if the specified value is valid; otherwise, false.
		/// </returns>
		public override bool IsValid (object value)
		{
			var collection = value as ICollection;
			if (collection == null)
				return true;
			// Only an empty collection fails; null and non-collection values pass, leaving
			// presence checks to other attributes.
			return collection.Count != 0;
		}
	}
}
