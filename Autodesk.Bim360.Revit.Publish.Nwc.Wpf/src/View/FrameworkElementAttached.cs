using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

[ExcludeFromCodeCoverage]
public static class FrameworkElementAttached
{
	/// <summary>
	///  Command to execute when the framework element has confirmed it has successfully been loaded and is ready to go
	/// </summary>
	public static readonly DependencyProperty CommandOnLoadedProperty = DependencyProperty.RegisterAttached("CommandOnLoaded", typeof(ICommand), typeof(FrameworkElementAttached),
		new FrameworkPropertyMetadata(null, CommandOnLoadedChanged));

	[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
	public static ICommand GetCommandOnLoaded(DependencyObject target) => (ICommand)target.GetValue(CommandOnLoadedProperty);

	[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
	public static void SetCommandOnLoaded(DependencyObject target, ICommand value) => target.SetValue(CommandOnLoadedProperty, value);

	/// <summary>
	/// Null unsubscribes. A command set after the element has loaded runs at once. Otherwise it
	/// runs on Loaded, and because the handler stays attached, every later Loaded runs it again.
	/// </summary>
	private static void CommandOnLoadedChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
	{
		// Only valid on a FrameworkElement; any other target makes this cast throw.
		var element = (FrameworkElement)target;
		var newValue = (ICommand)e.NewValue;

		if (newValue == null)
		{
			element.Loaded -= ElementLoaded;
			return;
		}

		// in the simple case where the FrameworkElement is already loaded, fire the command immediately
		if (element.IsLoaded)
		{
			ExecuteOnLoadedCommand(element);
			return;
		}
		// subscribe once and wait for the loaded event
		element.Loaded -= ElementLoaded;
		element.Loaded += ElementLoaded;
	}

	private static void ElementLoaded(object sender, RoutedEventArgs e)
	{
		var element = (FrameworkElement)sender;
		ExecuteOnLoadedCommand(element);
	}

	private static void ExecuteOnLoadedCommand(DependencyObject target)
	{
		// Reads the value current at firing time, so the latest command runs. It runs only if
		// CanExecute(null) allows it, and always with a null parameter.
		var onLoadedCommand = GetCommandOnLoaded(target);
		if (onLoadedCommand.CanExecute(null))
		{
			onLoadedCommand.Execute(null);
		}
	}
}
