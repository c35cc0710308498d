/*
 * Shifts an int binding by one: Convert returns value + 1 and ConvertBack returns value − 1, so a
 * bound 4 shows as 5 and an edited 5 goes back as 4.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Autodesk.Weave.Wpf.Converters
{
	public class AddOneToIntValueConverter : IValueConverter
	{
		public object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			// A target type other than int, or a value that is null or not a boxed int, throws
			// here instead of converting, and ConvertBack applies the same two checks.
			if (targetType != typeof(int))
			{
				throw new NotImplementedException("AddOneToIntValueConverter has wrong type of target");
			}

			if (!(value is int))
			{
				throw new NotImplementedException("AddOneToIntValueConverter has wrong type of input");
			}

			return (int)value + 1;
		}

		public object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			if (targetType != typeof(int))
			{
				throw new NotImplementedException("AddOneToIntValueConverterBack has wrong type of target");
			}

			if (!(value is int))
			{
				throw new NotImplementedException("AddOneToIntValueConverterBack has wrong type of input");
			}

			return (int)value-1;
		}
	}
}
