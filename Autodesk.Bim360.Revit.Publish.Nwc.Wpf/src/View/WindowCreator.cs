using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
	/// <summary>
	/// This type provides a mechanism for creating desired window objects on demand
	/// </summary>
	[ExcludeFromCodeCoverage (Justification = "Simple service locator usage")]
	public class WindowCreator<TWindow> : IWindowCreator where TWindow : System.Windows.Window
	{
		/// <summary>
		/// The service provider
		/// </summary>
		private readonly IServiceProvider _serviceProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowCreator{TWindow}" /> class.
		/// </summary>
		/// <param name="serviceProvider">The service provider.</param>
		/// <exception cref="System.ArgumentNullException">If the service provider is null</exception>
		public WindowCreator (IServiceProvider serviceProvider)
		{
			Check.IsNotNull (serviceProvider, nameof (serviceProvider));
			_serviceProvider = serviceProvider;
		}

		/// <summary>
		/// Creates a window of the desired type
		/// </summary>
		/// <param name="content">The window content</param>
		/// <returns>A window instance wrapper</returns>
		public IWpfWindow CreateWindow (object content)
		{
			// The window is built by the service provider, which is also attached to the window
			// for its own use.
			var window = _serviceProvider.Create<TWindow>();
			IocAttached.SetServiceProvider (window, _serviceProvider);
			// The content doubles as the data context so its bindings resolve against the same
			// object; null leaves both untouched.
			if (content != null)
			{
				window.Content = content;
				window.DataContext = content;
			}
			return new WpfWindowWrapper<TWindow> (window);
		}
	}
}
