using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
	/// <summary>
	/// The ViewType to Icon converter
	/// </summary>
	[ValueConversion(typeof(ViewType), typeof(string))]
	public class ViewTypeToIconConverter : IValueConverter
	{
		/// <summary>
		/// The assembly name
		/// </summary>
		private static readonly string AssemblyName = Assembly.GetExecutingAssembly().GetName().Name;

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The value must be a ViewType; null or another type makes this cast throw.
			var viewType = (ViewType)value;
			// Builds a resource path in this assembly from the enum name; for example a value
			// named Floor gives View/ViewTypeFloor.ico, so each member needs a matching icon file.
			return $"pack://application:,,,/{AssemblyName};component/View/ViewType{viewType}.ico";
		}
	
		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
		/// <exception cref="NotSupportedException">One way binding</exception>
		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException ("One way binding");
		}
	}
}
