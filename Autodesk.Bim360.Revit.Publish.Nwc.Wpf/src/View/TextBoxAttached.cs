using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
	/// <summary>
	/// The textbox attached dependency properties
	/// </summary>
	[ExcludeFromCodeCoverage (Justification = "WPF attached property")]
	public static class TextBoxAttached
	{
		/// <summary>
		/// The parent for edit keys property
		/// </summary>
		public static readonly DependencyProperty ParentForEditKeysProperty = DependencyProperty.RegisterAttached("ParentForEditKeys", typeof(UIElement), typeof(TextBoxAttached), new FrameworkPropertyMetadata(null, ParentForEditKeysChanged));

		/// <summary>
		/// Gets the parent for edit keys attached property from the specified target.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <returns>A parent for edit keys value</returns>
		[AttachedPropertyBrowsableForType (typeof (TextBox))]
		public static UIElement GetParentForEditKeys (DependencyObject target)
		{
			return (UIElement) target.GetValue (ParentForEditKeysProperty);
		}

		/// <summary>
		/// Sets the parent for edit keys attached property for the specified target.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="value">The value.</param>
		[AttachedPropertyBrowsableForType (typeof (TextBox))]
		public static void SetParentForEditKeys(DependencyObject target, UIElement value)
		{
			target.SetValue(ParentForEditKeysProperty, value);
		}

		/// <summary>
		/// Handles a change in the ParentForEditKeys property value.
		/// </summary>
		/// <param name="target">The object.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
		private static void ParentForEditKeysChanged (DependencyObject target, DependencyPropertyChangedEventArgs e)
		{
			var textBox = target as TextBox;
			if (textBox == null)
				return;

			var oldValue = (UIElement)e.OldValue;
			var newValue = (UIElement)e.NewValue;

			// Unhook before hooking so that swapping one parent for another leaves exactly one
			// handler attached.
			if (oldValue != null)
			{
				textBox.KeyDown -= TextBoxOnKeyDown;
			}
			if (newValue != null)
			{
				textBox.KeyDown += TextBoxOnKeyDown;
			}
		}

		/// <summary>
		/// Texts the box on key down.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
		private static void TextBoxOnKeyDown (object sender, KeyEventArgs e)
		{
			var box = (TextBox)sender;
			var isEnter = e.Key == Key.Enter;
			var isEscape = e.Key == Key.Escape;
			// Only Enter and Escape are handled; every other key passes through untouched.
			if (!isEnter && !isEscape)
				return;

			if (isEscape)
			{
				// Escape discards the edit by reloading the text from the bound source; Enter
				// leaves the text for the binding to commit.
				var binding = box.GetBindingExpression (TextBox.TextProperty);
				binding?.UpdateTarget();
			}

			var parent = GetParentForEditKeys (box);
			// With no focusable parent the key is left unhandled, so other handlers still see it.
			if (parent == null || !parent.Focusable)
				return;

			// Moving focus off the box ends the edit; marking the key handled keeps it from
			// reaching elements further up.
			parent.Focus();
			e.Handled = true;
		}
	}
}
