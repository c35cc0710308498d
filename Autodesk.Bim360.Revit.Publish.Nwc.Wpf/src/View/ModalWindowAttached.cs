using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
	/// <summary>
	/// The modal window attached dependency properties
	/// </summary>
	[ExcludeFromCodeCoverage (Justification = "WPF window attached property")]
	public static class ModalWindowAttached
	{
		/// <summary>
		/// The result property
		/// </summary>
		public static readonly DependencyProperty ResultProperty = DependencyProperty.RegisterAttached ("Result", typeof (bool?), typeof (ModalWindowAttached), new FrameworkPropertyMetadata (false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ResultChanged));

		/// <summary>
		/// The element, on the window or inside it, whose result the window's close writes back to
		/// </summary>
		private static readonly DependencyProperty ResultTargetProperty = DependencyProperty.RegisterAttached ("ResultTarget", typeof (DependencyObject), typeof (ModalWindowAttached));

		/// <summary>
		/// Gets the result attached property from the specified target.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <returns>The result value</returns>
		public static bool? GetResult (DependencyObject target)
		{
			return (bool?)target.GetValue (ResultProperty);
		}

		/// <summary>
		/// Sets the result attached property for the specified target.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="value">The value.</param>
		public static void SetResult (DependencyObject target, bool? value)
		{
			target.SetValue (ResultProperty, value);
		}

		/// <summary>
		/// Results the changed.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
		private static void ResultChanged (DependencyObject target, DependencyPropertyChangedEventArgs e)
		{
			// The property may sit on any element inside the window, so the owning window is
			// looked up when the target is not itself one.
			var window = target as Window ?? Window.GetWindow (target);
			if (window == null)
				return;
			var oldValue = (bool?)e.OldValue;
			var newValue = (bool?)e.NewValue;
			// Setting null from the default false marks the dialog as open; the handler then
			// copies the final result back to the property when the window closes.
			if (!newValue.HasValue && oldValue == false)
			{
				window.SetValue (ResultTargetProperty, target);
				window.Closed += WindowClosed;
			}
			// DialogResult is set only when it differs, so writing back the same value on close
			// does not assign it again.
			if (window.DialogResult != newValue)
				window.DialogResult = newValue;
		}

		/// <summary>
		/// Windows the closed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private static void WindowClosed (object sender, EventArgs e)
		{
			Check.IsNotNull (sender, nameof (sender));
			var window = (Window)sender;
			// Pushes the closing result into the bound property of the element that holds it,
			// which is two-way by default, then detaches so the handler runs once per window.
			SetResult ((DependencyObject)window.GetValue (ResultTargetProperty), window.DialogResult);
			window.Closed -= WindowClosed;
		}
	}
}
