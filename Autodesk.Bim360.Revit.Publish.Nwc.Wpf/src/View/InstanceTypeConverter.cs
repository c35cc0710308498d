using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Toolkit;
using System;
using System.Windows.Data;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// A simple converter that returns <see cref="Type"/> information about the <paramref name="value"/> parameter.
/// </summary>
[ValueConversion(typeof(object), typeof(Type))]
public class InstanceTypeConverter : IValueConverter
{
	/// <summary>
	/// A null value yields null rather than a Type.
	/// </summary>
	public object? Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) => value?.GetType();

	/// <summary>
	/// Only one-way bindings are supported; this always throws.
	/// </summary>
	public object? ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
		=> throw new NotSupportedException("One way binding");
}
