using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Interop;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
	/// <summary>
	/// This type provides the window owner mechanism
	/// </summary>
	[ExcludeFromCodeCoverage (Justification = "Window interop and handle")]
	internal class WindowOwnerProvider : IWindowOwnerProvider
	{
		/// <summary>
		/// The main window accessor
		/// </summary>
		private readonly IRevitMainWindowAccessor _mainWindowAccessor;

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowOwnerProvider" /> class.
		/// </summary>
		/// <param name="mainWindowAccessor">The main window accessor.</param>
		/// <exception cref="System.ArgumentNullException">If the main window accessor is null</exception>
		public WindowOwnerProvider (IRevitMainWindowAccessor mainWindowAccessor)
		{
			Check.IsNotNull (mainWindowAccessor, nameof (mainWindowAccessor));
			_mainWindowAccessor = mainWindowAccessor;
		}

		/// <summary>
		/// Sets the target window parent owner to the given source object window.
		/// </summary>
		/// <param name="target">The target window.</param>
		/// <param name="source">The source object.</param>
		public void SetWindowOwner (Window target, DependencyObject source)
		{
			// A window found from the source owns the new one; otherwise the host application's
			// main window handle is used.
			var current = GetCurrentWindow (source);
			if (current != null)
			{
				target.Owner = current;
				return;
			}
			// Setting Owner through the interop helper ties the window to the native main window
			// handle, which is not a WPF window.
			var helper = new WindowInteropHelper (target)
			{
				Owner = _mainWindowAccessor.MainWindowHandle
			};
		}

		/// <summary>
		/// Gets the window owner handle based on the given current source object
		/// </summary>
		/// <param name="source">The source object</param>
		/// <returns>The handle of the current window</returns>
		public IntPtr GetWindowOwnerHandle (DependencyObject source)
		{
			// Falls back to the main window handle when the source is null or not inside a window.
			var current = GetCurrentWindow (source);
			if (current != null)
			{
				return new WindowInteropHelper (current).Handle;
			}
			return _mainWindowAccessor.MainWindowHandle;
		}

		/// <summary>
		/// Gets the current window.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <returns>The window instance or null</returns>
		private static Window GetCurrentWindow (DependencyObject source)
		{
			return source != null ? Window.GetWindow (source) : null;
		}
	}
}
