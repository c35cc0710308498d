/*
 * Provides an attached DesignTimeWeaveTheme property that merges a theme dictionary into an
 * element's Resources while the XAML designer is running. Setting a theme merges it at once and
 * hooks Initialized and Loaded so the merge is repeated at those points, while clearing it unhooks
 * both and removes the dictionary. Outside design mode the change handler does nothing, so at
 * runtime the theme has to be applied by other means.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties.DesignTime
{
	/// <summary>
	/// template framework element property
	/// </summary>
	public class FrameworkElementProperties
	{
		/// <summary>
		/// Used in design time
		/// </summary>
		public static readonly DependencyProperty DesignTimeWeaveThemeProperty = DependencyProperty.RegisterAttached("DesignTimeWeaveTheme", typeof(Utils.ThemeId?), typeof(FrameworkElementProperties), new PropertyMetadata(null, OnDesignTimeWeaveThemePropertyChanged));
		public static Utils.ThemeId? GetDesignTimeWeaveTheme(FrameworkElement obj) => (Utils.ThemeId?)obj.GetValue(DesignTimeWeaveThemeProperty);
		public static void SetDesignTimeWeaveTheme(FrameworkElement obj, Utils.ThemeId? value) => obj.SetValue(DesignTimeWeaveThemeProperty, value);

		private static void OnDesignTimeWeaveThemePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Only use this property in design mode, to make it work in XAMLIslands scenario, so still need to call UseWeaveTheme in runtime.
			if (d is FrameworkElement fe && DesignerProperties.GetIsInDesignMode(d))
			{
				var newThemeId = (Utils.ThemeId?)e.NewValue;
				// Remove the theme when it is cleared
				if (newThemeId == null)
				{
					fe.Loaded -= OnLoaded_DesignTimeWeaveTheme;
					fe.Initialized -= OnInitialized_DesignTimeWeaveTheme;
					Utils.DemergeWeaveThemeDictionary(fe.Resources);
				}
				else
				{
					Utils.MergeWeaveThemeDictionary(fe.Resources, newThemeId);

					// Removing each handler before adding it keeps a single subscription when the
					// theme is changed more than once on the same element.
					fe.Initialized -= OnInitialized_DesignTimeWeaveTheme;
					fe.Initialized += OnInitialized_DesignTimeWeaveTheme;

					fe.Loaded -= OnLoaded_DesignTimeWeaveTheme;
					fe.Loaded += OnLoaded_DesignTimeWeaveTheme;
				}
			}
		}

		private static void OnInitialized_DesignTimeWeaveTheme(object? sender, EventArgs e)
		{
			// Initialized reuses the Loaded logic, so the theme is merged again at both points
			// with whatever value the property holds at that moment.
			OnLoaded_DesignTimeWeaveTheme(sender, e);
		}

		private static void OnLoaded_DesignTimeWeaveTheme(object? sender, EventArgs e)
		{
			if (sender is FrameworkElement fe)
			{
				var designTimeWeaveTheme = fe.GetValue(DesignTimeWeaveThemeProperty);
				// A null value would throw on the unboxing cast below, so a property that has been
				// cleared is skipped.
				if (designTimeWeaveTheme != null)
				{
					Utils.MergeWeaveThemeDictionary(fe.Resources, (Utils.ThemeId)fe.GetValue(DesignTimeWeaveThemeProperty));
				}
			}
		}
	}
}
