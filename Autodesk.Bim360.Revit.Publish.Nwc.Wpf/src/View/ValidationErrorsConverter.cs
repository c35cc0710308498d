using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using ValidationResult = System.ComponentModel.DataAnnotations.ValidationResult;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
	/// <summary>
	/// This class converts a list of validation errors to a single string value
	/// </summary>
	/// <seealso cref="IValueConverter" />
	/// <seealso cref="ValidationResultConverter" />
	[ExcludeFromCodeCoverage (Justification = "Window xaml converter")]
	[ValueConversion (typeof (IEnumerable<ValidationError>), typeof (string))]
	public class ValidationErrorsConverter : IValueConverter
	{
		/// <summary>
		/// The inner
		/// </summary>
		private readonly ValidationResultConverter _inner = new ValidationResultConverter();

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
			// A list of validation errors becomes one comma-joined string; for example two errors
			// give "first,second".
			var collection = value as IEnumerable<ValidationError>;
			if (collection != null)
			{
				// Each error's content goes through the result converter, so the converter
				// parameter must be an error lookup or this throws.
				return string.Join (",", collection.Select (e => _inner.Convert (e.ErrorContent, targetType, parameter, culture)));
			}
			// Any other value falls back to its text, and null gives null.
			return value?.ToString();
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
		/// <exception cref="NotSupportedException">Conversion to source not required</exception>
		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException ("Conversion to source not required");
		}
	}

	/// <summary>
	/// This class converts the given error object to a string based on the supplied error lookup
	/// </summary>
	/// <seealso cref="IValueConverter" />
	[ValueConversion (typeof (ValidationResult), typeof (string))]
	public class ValidationResultConverter : IValueConverter
	{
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
			var lookup = parameter as IErrorLookup;
			if (lookup == null)
			{
				// Without a lookup there is no way to turn an error into display text, so
				// conversion fails outright.
				throw new NotSupportedException ("An error lookup parameter must be provided to this converter");
			}
			var result = value as ValidationResult;
			// A validation result contributes its message; any other value contributes its text,
			// and null passes null to the lookup.
			return lookup.ConvertError (result != null ? result.ErrorMessage : value?.ToString());
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
		/// <exception cref="NotSupportedException">Conversion to source not required</exception>
		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException ("Conversion to source not required");
		}
	}
}
