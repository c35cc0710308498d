/*
 * Wraps caller-supplied delegates as an IValueConverter, so each conversion can be a lambda rather
 * than its own class. Convert and ConvertBack pass all four binding arguments unchanged to the
 * stored delegates and return whatever they return.
 */
using System;
using System.Windows.Data;

namespace Autodesk.Weave.Wpf.Converters.Base
{
	/// <summary>
	/// Used to avoid writing the same converter lots of times.
	/// You can pass in delegates to do the value conversion.
	/// </summary>
	class DelegateConverter : IValueConverter
	{
		public delegate object ConvertDelegate(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
		public delegate object ConvertBackDelegate(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);

		public DelegateConverter(ConvertDelegate convert, ConvertBackDelegate convertBack = null)
		{
			// The forward delegate is required and a null throws at construction; the back
			// delegate may be null, which makes the converter one-way.
			m_convert = convert ?? throw new ArgumentNullException("convert");
			m_convertBack = convertBack;
		}

		private ConvertDelegate m_convert { get; }
		private ConvertBackDelegate m_convertBack { get; }

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return m_convert(value, targetType, parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// With no back delegate, a binding that pushes a value from the target back to the
			// source throws here.
			if (m_convertBack == null)
			{
				throw new NotImplementedException();
			}

			return m_convertBack(value, targetType, parameter, culture);
		}
	}
}
