/*
 * Attaches custom window-chrome behaviour to a WPF Window and to the buttons in its template
 * through internal attached properties. Setting HandleSourceInitialized to true on a window hooks
 * Loaded, SourceInitialized and ContentRendered, which adjust WindowChrome borders and caption
 * height, gray system-menu items for missing minimize or maximize boxes, suppress native
 * non-client painting and, on Windows 11 with hardware acceleration, request rounded corners.
 * Setting one of the button flags to true wires that button's Click to minimize, maximize or
 * restore, close, or open the system menu on its parent window. The maximize button is also
 * registered per window handle in a static dictionary, so a message hook can report it to Windows
 * as the native maximize box and drive its hover, pressed and click behaviour.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shell;
using Autodesk.Weave.Wpf.ElementProperties;

namespace Autodesk.Weave.Wpf.ElementProperties.Internal
{
	/// <summary>
	/// Internal Window proterties
	/// </summary>
	internal class WindowProperties
	{
		//internal window properties
		public static readonly DependencyProperty HasTwinTitleProperty = DependencyProperty.RegisterAttached("HasTwinTitle", typeof(bool), typeof(WindowProperties));

		/// <summary>
		/// Called to indicate that the HWND is now initialized.
		/// Weave need this flag to initialize the window properties.
		/// </summary>
		public static readonly DependencyProperty HandleSourceInitializedProperty = DependencyProperty.RegisterAttached("HandleSourceInitialized", typeof(bool), typeof(WindowProperties), new PropertyMetadata(false, HandleSourceInitialized));
		//Window System button custom properties
		public static readonly DependencyProperty IsMinimizeWindowButtonProperty = DependencyProperty.RegisterAttached("IsMinimizeWindowButton", typeof(bool), typeof(WindowProperties), new PropertyMetadata(false, IsMinimizeWindowButton));
		public static readonly DependencyProperty IsMaximizeWindowButtonProperty = DependencyProperty.RegisterAttached("IsMaximizeWindowButton", typeof(bool), typeof(WindowProperties), new PropertyMetadata(false, IsMaximizeWindowButton));
		public static readonly DependencyProperty IsCloseWindowButtonProperty = DependencyProperty.RegisterAttached("IsCloseWindowButton", typeof(bool), typeof(WindowProperties), new PropertyMetadata(false, IsCloseWindowButton));
		public static readonly DependencyProperty IsIconButtonProperty = DependencyProperty.RegisterAttached("IsIconButton", typeof(bool), typeof(WindowProperties), new PropertyMetadata(false, IsIconButton));
		/// <summary>
		/// These two flags have no change callback; OnSourceInitialized sets them to true when the
		/// native window style lacks the maximize or minimize box.
		/// </summary>
		public static readonly DependencyProperty DisableMaximizeButtonProperty = DependencyProperty.RegisterAttached("DisableMaximizeButton", typeof(bool), typeof(WindowProperties));
		public static readonly DependencyProperty DisableMinimizeButtonProperty = DependencyProperty.RegisterAttached("DisableMinimizeButton", typeof(bool), typeof(WindowProperties));

		/// <summary>
		/// Maps each window handle to its registered maximize button; the hook looks buttons up
		/// here, a handle is added at most once, and its entry is removed when the window closes.
		/// </summary>
		private static readonly Dictionary<IntPtr, Button> _maximizeButtons = new Dictionary<IntPtr, Button>();
		/// <summary>
		/// UIElement.IsMouseOver and ButtonBase.IsPressed are read-only dependency properties, so
		/// their non-public keys are fetched by reflection once, when the type loads, to let the
		/// message hook set them directly.
		/// </summary>
		private static readonly DependencyPropertyKey _maximumButtonIsMouseOverPropertyKey =
			 (DependencyPropertyKey)typeof(UIElement).GetField("IsMouseOverPropertyKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		private static readonly DependencyPropertyKey _maximumButtonIsPressedPropertyKey =
			 (DependencyPropertyKey)typeof(System.Windows.Controls.Primitives.ButtonBase).GetField("IsPressedPropertyKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

		#region Getter and Setter
		public static bool GetHasTwinTitle(Window target)
		{
			return (bool)target.GetValue(HasTwinTitleProperty);
		}

		public static void SetHasTwinTitle(Window target, bool value)
		{
			target.SetValue(HasTwinTitleProperty, value);
		}

		public static bool GetHandleSourceInitialized(Window target)
		{
			return (bool)target.GetValue(HandleSourceInitializedProperty);
		}

		public static void SetHandleSourceInitialized(Window target, bool value)
		{
			target.SetValue(HandleSourceInitializedProperty, value);
		}

		public static bool GetIsMinimizeWindowButton(Button target)
		{
			return (bool)target.GetValue(IsMinimizeWindowButtonProperty);
		}

		public static void SetIsMinimizeWindowButton(Button target, bool value)
		{
			target.SetValue(IsMinimizeWindowButtonProperty, value);
		}

		public static bool GetIsMaximizeWindowButton(Button target)
		{
			return (bool)target.GetValue(IsMaximizeWindowButtonProperty);
		}

		public static void SetIsMaximizeWindowButton(Button target, bool value)
		{
			target.SetValue(IsMaximizeWindowButtonProperty, value);
		}

		public static bool GetIsCloseWindowButton(Button target)
		{
			return (bool)target.GetValue(IsCloseWindowButtonProperty);
		}

		public static void SetIsCloseWindowButton(Button target, bool value)
		{
			target.SetValue(IsCloseWindowButtonProperty, value);
		}

		public static bool GetIsIconButton(Button target)
		{
			return (bool)target.GetValue(IsIconButtonProperty);
		}

		public static void SetIsIconButton(Button target, bool value)
		{
			target.SetValue(IsIconButtonProperty, value);
		}

		public static bool GetDisableMaximizeButton(Window target)
		{
			return (bool)target.GetValue(DisableMaximizeButtonProperty);
		}

		public static void SetDisableMaximizeButton(Window target, bool value)
		{
			target.SetValue(DisableMaximizeButtonProperty, value);
		}

		public static bool GetDisableMinimizeButton(Window target)
		{
			return (bool)target.GetValue(DisableMinimizeButtonProperty);
		}

		public static void SetDisableMinimizeButton(Window target, bool value)
		{
			target.SetValue(DisableMinimizeButtonProperty, value);
		}
		#endregion

		#region For Properties
		/// <summary>
		/// Only a true value on a Window subscribes; each handler is removed before it is added, so
		/// setting the flag again does not stack subscriptions.
		/// </summary>
		private static void HandleSourceInitialized(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not Window window || (bool)e.NewValue is false) return;

			window.Loaded -= OnLoaded;
			window.Loaded += OnLoaded;

			window.SourceInitialized -= OnSourceInitialized;
			window.SourceInitialized += OnSourceInitialized;

			window.ContentRendered -= OnContentRendered;
			window.ContentRendered += OnContentRendered;
		}

		private static void IsMinimizeWindowButton(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not Button button || (bool)e.NewValue is false) return;

			button.Click -= OnMinimizeWindowButtonClick;
			button.Click += OnMinimizeWindowButtonClick;
		}

		/// <summary>
		/// Besides wiring Click, the button is offered to the Win32 hook; GetParentWindow walks the
		/// visual tree, so a button not yet inside a window finds no window and nothing is
		/// registered.
		/// </summary>
		private static void IsMaximizeWindowButton(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not Button button || (bool)e.NewValue is false) return;

			button.Click -= OnMaximizeWindowButtonClick;
			button.Click += OnMaximizeWindowButtonClick;

			// Win32 Api
			ApplyDocktipToMaximizeButton(GetParentWindow(button), button);
		}

		#region Win32 part
		/// <summary>
		/// Win32 api to set maximize button Docktip based on maximize button
		/// To show Docktip of max min restore close, a few Win32 APIs are required
		/// </summary>
		/// <param name="window">the owner window</param>
		/// <param name="button">The maximize button</param>
		private static void ApplyDocktipToMaximizeButton(Window window, Button button)
		{
			// The handle read here is used both as the dictionary key and for the cleanup when the
			// window closes.
			if (window == null) return;
			var hWnd = new WindowInteropHelper(window).Handle;
			window.Closed += delegate
			{
				_maximizeButtons.Remove(hWnd);
			};

			if (button == null) return;
			// The hook is installed only on Windows 11 or later; on earlier systems the button
			// keeps the plain WPF click handling wired above.
			if (!Win32Api.IsWindows11OrAbove()) return;
			// Registration waits for ContentRendered and needs an enabled, visible button and a
			// live window handle not already registered, so at most one button per window is
			// hooked.
			window.ContentRendered += delegate
			{
				if (!_maximizeButtons.ContainsKey(hWnd) && button.IsEnabled && button.Visibility == Visibility.Visible)
				{
					if (Win32Api.IsWindow(hWnd))
					{
						var src = HwndSource.FromHwnd(hWnd);
						if (src != null)
						{
							RemoveSystemCaptionMenu(window);
							src.AddHook(HwndSourceHook);
							_maximizeButtons.Add(hWnd, button);
						}
					}
				}
			};
		}

		private static void RemoveSystemCaptionMenu(Window window)
		{
			var interop = new WindowInteropHelper(window);
			var hWnd = interop.Handle;
			// Clears WS_SYSMENU from the style bits; SetWindowPos with SWP_FRAMECHANGED and no
			// move, size, z-order or activation change then makes Windows recalculate the frame so
			// the new style takes effect.
			var value = Win32Api.GetWindowLongPtr(hWnd, Win32Api.GWL_STYLE).ToInt64() & ~Win32Api.WS_SYSMENU;
			Win32Api.SetWindowLongPtr(hWnd, Win32Api.GWL_STYLE, new IntPtr(value));

			uint uFlags = (Win32Api.SWP_NOSIZE | Win32Api.SWP_NOMOVE | Win32Api.SWP_NOZORDER | Win32Api.SWP_NOACTIVATE | Win32Api.SWP_FRAMECHANGED | 0x0200 /* SWP_NOOWNERZORDER */);
			Win32Api.SetWindowPos(hWnd, IntPtr.Zero, 0, 0, 0, 0, uFlags);
		}

		/// <summary>
		/// Runs for every message of a hooked window but acts only on four non-client mouse
		/// messages of registered windows; returning zero without setting handled leaves all other
		/// messages to normal WPF processing.
		/// </summary>
		private static IntPtr HwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			if (!handled)
			{
				Button maxbtn;
				if (_maximizeButtons != null && _maximizeButtons.TryGetValue(hwnd, out maxbtn))
				{
					// Answering WM_NCHITTEST with HTMAXBUTTON while the cursor is over the WPF
					// button makes Windows treat that area as the maximize box; because pointer
					// moves there arrive as non-client messages, the hover state is set by hand.
					if (msg == Win32Api.WM_NCHITTEST)
					{
						if (IsHitInVisual(maxbtn, lParam))
						{
							maxbtn.SetValue(_maximumButtonIsMouseOverPropertyKey, true);
							handled = true;
							return (IntPtr)Win32Api.HTMAXBUTTON;
						}
						maxbtn.SetValue(_maximumButtonIsMouseOverPropertyKey, false);
					}
					else if (msg == Win32Api.WM_NCLBUTTONDOWN)
					{
						// A non-client press over the button only marks it pressed; the click
						// itself waits for the release.
						if (IsHitInVisual(maxbtn, lParam))
						{
							maxbtn?.SetValue(_maximumButtonIsPressedPropertyKey, true);
							handled = true;
						}
					}
					else if (msg == Win32Api.WM_NCLBUTTONUP)
					{
						// Every release clears the pressed state and is marked handled, whether or
						// not the cursor is still over the button.
						if (maxbtn != null)
						{
							// Click fires only on release after a press that started on the
							// enabled button, matching normal button behaviour.
							if ((bool)(maxbtn.GetValue(_maximumButtonIsPressedPropertyKey.DependencyProperty)) && maxbtn.IsEnabled)
							{
								// Raising ClickEvent runs the Click handlers, including
								// OnMaximizeWindowButtonClick; the command is executed separately
								// because a raised routed event does not invoke Button.Command.
								maxbtn.RaiseEvent(new RoutedEventArgs(Button.ClickEvent, maxbtn));

								// Execute Command
								if (maxbtn.Command != null)
								{
									maxbtn.Command.Execute(maxbtn.CommandParameter);
								}
							}
							maxbtn.SetValue(_maximumButtonIsPressedPropertyKey, false);
							handled = true;
						}
					}
					else if (msg == Win32Api.WM_NCMOUSELEAVE)
					{
						// Leaving the non-client area resets both hover and pressed, so the button
						// does not stay highlighted.
						maxbtn.SetValue(_maximumButtonIsMouseOverPropertyKey, false);
						maxbtn?.SetValue(_maximumButtonIsPressedPropertyKey, false);
					}
				}
			}
			return IntPtr.Zero;
		}

		private static bool IsHitInVisual(Visual visual, IntPtr lParam)
		{
			// lParam packs screen coordinates as two signed 16-bit values, x low and y high, and
			// the casts keep the sign for monitors left of or above the primary one; e.g. lParam
			// 0x00C8FFF6 gives x −10 and y 200.
			var x = unchecked((short)((long)lParam & 0xffff));
			var y = unchecked((int)((long)lParam & 0xffff0000)) >> 16;
			// PointFromScreen converts the screen point into the button's own coordinates, and the
			// hit test reports whether any part of the button's visual lies under it.
			Point pttest = visual.PointFromScreen(new Point(x, y));
			return VisualTreeHelper.HitTest(visual, pttest) != null;
		}
		#endregion Win32 part

		private static void IsCloseWindowButton(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not Button button || (bool)e.NewValue is false) return;

			button.Click -= OnCloseWindowButtonClick;
			button.Click += OnCloseWindowButtonClick;
		}

		private static void IsIconButton(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not Button button || (bool)e.NewValue is false) return;

			button.Click -= OnWindowIconButtonClick;
			button.Click += OnWindowIconButtonClick;
		}

		/// <summary>
		/// Search its parent until finding the parent window.
		/// </summary>
		/// <param name="target"></param>
		/// <returns></returns>
		private static Window GetParentWindow(FrameworkElement target)
		{
			Window parentWindow = null;
			// Starts at the element itself and walks up the visual tree; it returns null when no
			// Window is an ancestor, e.g. for an element not yet attached to a window.
			for (DependencyObject parent = target; parent != null; parent = VisualTreeHelper.GetParent(parent))
			{
				parentWindow = parent as Window;
				if (parentWindow != null)
				{
					break;
				}
			}

			return parentWindow;
		}
		#endregion

		#region Event Handler 
		private static void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Only the window's own Loaded, with the window as original source, triggers the
			// chrome adjustments.
			if (sender is Window window && ReferenceEquals(window, e.OriginalSource))
			{
				// WindowChrome
				if (window.GetValue(WindowChrome.WindowChromeProperty) is WindowChrome chrome)
				{
					// Resize borders are at least 6 units. With Vertical orientation only top and
					// bottom resize, with Horizontal only left and right, and other values leave
					// the borders unchanged; e.g. a top border of 4 becomes 6 and, for Horizontal,
					// a CaptionHeight of 32 becomes 38.
					if (window.ResizeMode == ResizeMode.CanResize || window.ResizeMode == ResizeMode.CanResizeWithGrip)
					{
						var borderThickness = chrome.ResizeBorderThickness.Top < 6 ? 6.0 : chrome.ResizeBorderThickness.Top;

						var resizeDirection = (Autodesk.Weave.Wpf.ElementProperties.WindowProperties.WindowResizeOrientation)window.GetValue(Autodesk.Weave.Wpf.ElementProperties.WindowProperties.ResizeOrientationProperty);
						if (resizeDirection == Autodesk.Weave.Wpf.ElementProperties.WindowProperties.WindowResizeOrientation.Vertical)//Order is left, top, right, and bottom resizing borders
						{
							chrome.ResizeBorderThickness = new Thickness(0, borderThickness, 0, borderThickness);
						}
						else if (resizeDirection == Autodesk.Weave.Wpf.ElementProperties.WindowProperties.WindowResizeOrientation.Horizontal)
						{
							chrome.ResizeBorderThickness = new Thickness(borderThickness, 0, borderThickness, 0);
							chrome.CaptionHeight += borderThickness;
						}
					}

					//There is a known 'BUG' in wpf.
					//Click the caption bar near top to be the border will keep the window with border. 
					//A 1.0 border will make window become a window without border.
					double windowBorderThickness = (window.BorderThickness.Top < 1.0 ? 1.0 : window.BorderThickness.Top);
					// The border is at least 1 and is divided by the vertical DPI scale, e.g. 1 at
					// 150% becomes about 0.67, which keeps it one device pixel thick.
					double dpiScaleY = VisualTreeHelper.GetDpi(window).DpiScaleY;
					if (windowBorderThickness > double.Epsilon && dpiScaleY > double.Epsilon)
					{
						windowBorderThickness /= dpiScaleY;
					}
					window.BorderThickness = new Thickness(windowBorderThickness);

					// With WindowStyle None the caption area is removed; otherwise the caption
					// grows by the border thickness worked out above.
					if (window.WindowStyle == WindowStyle.None)
					{
						chrome.CaptionHeight = 0;
					}
					else
					{
						chrome.CaptionHeight += windowBorderThickness;
					}
				}
			}
		}

		private static void OnSourceInitialized(object sender, EventArgs e)
		{
			var window = sender as Window;
			if (window == null)
			{
				return;
			}

			// The Win32 work is queued on the dispatcher so it runs after SourceInitialized
			// returns, and it stops if the window still has no handle.
			window.Dispatcher.BeginInvoke(new Action(() =>
			{
				var hwndInteropHelper = new WindowInteropHelper(window);
				if (hwndInteropHelper.Handle == IntPtr.Zero) return;
				HwndSource.FromHwnd(hwndInteropHelper.Handle)?.AddHook(NeglectNCPaint);

				var wndLongValue = Win32Api.GetWindowLong(hwndInteropHelper.Handle, Win32Api.GWL_STYLE);
				var hMenu = Win32Api.GetSystemMenu(hwndInteropHelper.Handle, false);
				// A native style without the maximize or minimize box sets the matching Disable
				// flag and grays that command in the system menu.
				if ((wndLongValue & Win32Api.WS_MAXIMIZEBOX) == 0)
				{
					window.SetValue(DisableMaximizeButtonProperty, true);
					if (hMenu != IntPtr.Zero)
						Win32Api.EnableMenuItem(hMenu, Win32Api.SC_MAXIMIZE, 0x1u /* MF_GRAYED */);
				}
				if ((wndLongValue & Win32Api.WS_MINIMIZEBOX) == 0)
				{
					window.SetValue(DisableMinimizeButtonProperty, true);
					if (hMenu != IntPtr.Zero)
						Win32Api.EnableMenuItem(hMenu, Win32Api.SC_MINIMIZE, 0x1u /* MF_GRAYED */);
				}

				// Rounded corners are requested only on Windows 11 or later with hardware
				// acceleration, and the border brush is first bound to the window's own
				// Background.
				if (Win32Api.IsWindows11OrAbove() && HardwareAccelerationHelper.IsHardwareAccelerated)
				{
					// Enable rounded corners
					window.SetBinding(Control.BorderBrushProperty, new Binding("Background") { RelativeSource = RelativeSource.Self });
					DwmApi.DwsSetWindowRoundedCorners(hwndInteropHelper.Handle);		
					DwmApi.DwmSetWindowBorderDefault(hwndInteropHelper.Handle);
				}
			}), System.Windows.Threading.DispatcherPriority.Normal);
		}

		private static void OnContentRendered(object sender, EventArgs e)
		{
			// Invalidates the window's measure once its content has rendered, so layout is
			// recalculated after the changes made during Loaded.
			if (sender is Window window)
				window.InvalidateMeasure();
		}

		private static void OnMinimizeWindowButtonClick(object sender, RoutedEventArgs e)
		{
			Button? button = sender as Button;
			if (button is null) return; 
			Window? window = GetParentWindow(button);
			if (window is null) return; 

			// Minimize is skipped when the window is already minimized, while the maximize button
			// toggles between maximize and restore.
			if (window.WindowState != WindowState.Minimized)
				SystemCommands.MinimizeWindow(window);
		}

		private static void OnMaximizeWindowButtonClick(object sender, RoutedEventArgs e)
		{
			Button? button = sender as Button;
			if (button is null) return;
			Window? window = GetParentWindow(button);
			if (window is null) return;

			if (window.WindowState == WindowState.Maximized)
				SystemCommands.RestoreWindow(window);
			else
				SystemCommands.MaximizeWindow(window);
		}

		private static void OnCloseWindowButtonClick(object sender, RoutedEventArgs e)
		{
			Button? button = sender as Button;
			if (button is null) return; 
			Window? window = GetParentWindow(button);
			if (window is null) return;
			window.Close();
		}

		private static void OnWindowIconButtonClick(object sender, RoutedEventArgs e)
		{
			Button? button = sender as Button;
			if (button is null) return; 
			Window? window = GetParentWindow(button);
			if (window is null) return; 

			double captionHeight = 0;
			if (window.GetValue(WindowChrome.WindowChromeProperty) is WindowChrome chrome)
			{
				// The menu opens at the window's left edge, below the caption plus the top resize
				// border; without WindowChrome, or when that sum is near zero, the offset is 0.
				captionHeight = chrome.CaptionHeight + chrome.ResizeBorderThickness.Top;
			}

			if (captionHeight < double.Epsilon)
			{
				captionHeight = 0;
			}

			var wndHelper = new WindowInteropHelper(window);
			if (!Win32Api.IsWindow(wndHelper.Handle))
			{
				return;
			}

			Win32Api.RECT lpRect = new Win32Api.RECT();
			// GetWindowRect returns device pixels while ShowSystemMenu takes WPF units, so left
			// and top are divided by the composition target's DPI scale, e.g. left 300 at 150%
			// becomes 200.
			Win32Api.GetWindowRect(wndHelper.Handle, out lpRect);
			System.Windows.PresentationSource source = PresentationSource.FromVisual(window);
			if (source == null) return; 
			double dpiScaleX = source.CompositionTarget.TransformToDevice.M11;
			double dpiScaleY = source.CompositionTarget.TransformToDevice.M22;
			SystemCommands.ShowSystemMenu(window, new Point(lpRect.Left / dpiScaleX, lpRect.Top / dpiScaleY + captionHeight));
		}

		/// <summary>
		/// Marking these messages handled stops default processing, so Windows does not draw its
		/// own non-client frame or caption over the WPF chrome.
		/// </summary>
		private static IntPtr NeglectNCPaint(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			// WM_NCPAINT and the undocumented non-client caption/frame drawing messages (0xAE, 0xAF)
			if (msg == Win32Api.WM_NCPAINT || msg == 0xAE || msg == 0xAF)
			{
				handled = true;
			}

			return IntPtr.Zero;
		}
		#endregion
	}
}
