/*
 * Maps a DataGridSelectionUnit to true only when it is FullRow; any other unit, a null or a value
 * of another type gives false, and ConvertBack throws, so the binding is one-way.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Autodesk.Weave.Wpf.Converters
{
	/// <summary>
	/// Convert DataGridSelectionUnit to a boolean value
	/// </summary>
	internal class IsSupportFullRowSelectConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is DataGridSelectionUnit selectionUnit)
			{
				return selectionUnit == DataGridSelectionUnit.FullRow;
			}
			return false;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
