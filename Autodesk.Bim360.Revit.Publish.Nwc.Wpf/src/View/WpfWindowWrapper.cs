using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
	/// <summary>
	/// This type provides access to WPF window instances
	/// </summary>
	[ExcludeFromCodeCoverage(Justification = "Adaptor wrapper type")]
	public class WpfWindowWrapper<TWindow> : IWpfWindow where TWindow : Window
	{
		/// <summary>
		/// The window
		/// </summary>
		private readonly TWindow _window;

		/// <summary>
		/// Initializes a new instance of the <see cref="WpfWindowWrapper{TWindow}" /> class.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <exception cref="ArgumentNullException">If the window is null</exception>
		public WpfWindowWrapper (TWindow window)
		{
			Check.IsNotNull (window, nameof (window));
			_window = window;
		}
		
		/// <summary>
		/// Displays a non-modal window to the user
		/// </summary>
		/// <param name="provider">The window owner provider.</param>
		/// <param name="source">The source object.</param>
		public void Show (IWindowOwnerProvider provider, IWpfDependencyObject source)
		{
			// Owner is set before the window is shown; a null source makes the owner provider use
			// the main window.
			provider.SetWindowOwner (_window, source?.RealObject);
			_window.Show();
		}

		/// <summary>
		/// Displays a window modally to the user.
		/// </summary>
		/// <param name="provider">The window owner provider.</param>
		/// <param name="source">The source object.</param>
		/// <returns>A bool value or null</returns>
		/// <exception cref="Exception">If the dialog could not be opened</exception>
		public bool? ShowModal (IWindowOwnerProvider provider, IWpfDependencyObject source)
		{
			provider.SetWindowOwner (_window, source?.RealObject);
			try
			{
				return _window.ShowDialog();
			}
			catch (Exception) when (CloseDialogOnException (_window))
			{
				throw;
			}
		}

		/// <summary>
		/// Closes the dialog on set exceptions.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <returns>False</returns>
		private bool CloseDialogOnException (Window window)
		{
			window.Close();
			return false;
		}
	}
}
