/*
 * Lets XAML tag a UI element with a help context id. Setting a non-blank id adds a shared
 * CommandBinding for ApplicationCommands.Help. Executing that command resolves an IHelpLauncher
 * from the element's inherited service provider and launches the stored id.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Attached properties that support context help for the command help action
/// </summary>
[ExcludeFromCodeCoverage]
public static class HelpAttached
{
	/// <summary>
	/// Help context id to launch when the help command is executed on the element
	/// </summary>
	public static readonly DependencyProperty ContextIdProperty =
		DependencyProperty.RegisterAttached("ContextId", typeof(string), typeof(HelpAttached), new FrameworkPropertyMetadata(null, ContextIdChanged));

	/// <summary>
	/// One static binding is shared by every element, and removal relies on this same instance.
	/// </summary>
	private static readonly CommandBinding Binding = new(ApplicationCommands.Help, CommandBindingExecuted);

	[AttachedPropertyBrowsableForType(typeof(UIElement))]
	public static string GetContextId(DependencyObject target) => (string)target.GetValue(ContextIdProperty);

	[AttachedPropertyBrowsableForType(typeof(UIElement))]
	public static void SetContextId(DependencyObject target, string value) => target.SetValue(ContextIdProperty, value);

	private static void ContextIdChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
	{
		var element = (UIElement)target;
		var newValue = (string)e.NewValue;
		var previousValue = (string)e.OldValue;

		// Removing the old binding before adding keeps an element from holding it twice when the
		// id changes from one non-blank value to another.
		if (!string.IsNullOrWhiteSpace(previousValue))
		{
			element.CommandBindings.Remove(Binding);
		}

		if (!string.IsNullOrWhiteSpace(newValue))
		{
			element.CommandBindings.Add(Binding);
		}
	}

	private static void CommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
	{
		var element = (UIElement)sender;
		// Without a service provider the command is left unhandled, so it keeps routing.
		var sp = IocAttached.GetServiceProvider(element);
		if (sp == null)
		{
			return;
		}

		var helpLauncher = sp.GetRequiredService<IHelpLauncher>();

		var contextId = GetContextId(element);
		if (contextId == null)
		{
			return;
		}

		helpLauncher.Launch(contextId);
		e.Handled = true;
	}
}
