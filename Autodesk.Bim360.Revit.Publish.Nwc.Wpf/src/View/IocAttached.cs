using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Allows for intercepting the creation of <see cref="FrameworkElement"/> objects to bolt on to DI, Unit-of-work tracking etc
/// </summary>
[ExcludeFromCodeCoverage]
public static class IocAttached
{
	/// <summary>
	/// ServiceProvider to used for this <see cref="DependencyObject"/>
	/// </summary>
	public static readonly DependencyProperty ServiceProviderProperty =
		DependencyProperty.RegisterAttached("ServiceProvider", typeof(IServiceProvider), typeof(IocAttached), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

	/// <summary>
	/// Inherits makes descendants read the provider from the nearest ancestor that sets it, so
	/// setting it once on a root element covers the tree. Returns null when no ancestor sets one.
	/// </summary>
	public static IServiceProvider? GetServiceProvider(DependencyObject target) => (IServiceProvider)target.GetValue(ServiceProviderProperty);

	public static void SetServiceProvider(DependencyObject target, IServiceProvider? value) => target.SetValue(ServiceProviderProperty, value);

	/// <summary>
	/// Same lookup, but throws instead of returning null.
	/// </summary>
	public static IServiceProvider RequireServiceProvider(DependencyObject target)
		=> GetServiceProvider(target) ?? throw new InvalidOperationException("Missing service provider for RequireServiceProvider");
}
