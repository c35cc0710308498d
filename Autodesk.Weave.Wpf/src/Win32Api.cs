/*
 * Collects the user32 and dwmapi imports and constants that window code uses to read and change
 * window styles, the system menu, the frame and the window rectangle, and on Windows 11 to round
 * corners and reset the border color. Win32Api only declares, while DwmApi wraps its two private
 * DwmSetWindowAttribute overloads in calls that take just a window handle. Each attribute value
 * goes to DWM by reference together with its size in bytes, as that call requires.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Weave.Wpf
{
    /// <summary>
    /// The user32 calls, messages and styles that the window chrome uses.
    /// </summary>
    internal static class Win32Api
    {
        public const int GWL_STYLE = -16;

        /// <summary>
        /// Single-bit style masks: clearing WS_MAXIMIZEBOX from a style of 0x00CF0000 gives
        /// 0x00CE0000, leaving the other bits as they were.
        /// </summary>
        public const int WS_SYSMENU = 0x00080000;
        public const int WS_MINIMIZEBOX = 0x00020000;
        public const int WS_MAXIMIZEBOX = 0x00010000;

        /// <summary>
        /// SetWindowPos flags are OR-ed together; SWP_FRAMECHANGED with NOSIZE, NOMOVE and NOZORDER
        /// (0x0027 in all) makes Windows redraw the frame after a style change without moving or
        /// resizing the window.
        /// </summary>
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
        public const uint SWP_NOZORDER = 0x0004;
        public const uint SWP_NOACTIVATE = 0x0010;
        public const uint SWP_FRAMECHANGED = 0x0020;

        /// <summary>
        /// System menu command ids, as EnableMenuItem takes them for the menu that GetSystemMenu
        /// returns.
        /// </summary>
        public const uint SC_MINIMIZE = 0xF020;
        public const uint SC_MAXIMIZE = 0xF030;

        public const int WM_NCHITTEST = 0x0084;
        public const int WM_NCPAINT = 0x0085;
        public const int WM_NCLBUTTONDOWN = 0x00A1;
        public const int WM_NCLBUTTONUP = 0x00A2;
        public const int WM_NCMOUSELEAVE = 0x02A2;

        /// <summary>
        /// The hit-test code that WM_NCHITTEST answers with when the point lies on the maximize
        /// button.
        /// </summary>
        public const int HTMAXBUTTON = 9;

        /// <summary>
        /// Sequential layout matches the native RECT, so GetWindowRect can fill it as an out
        /// parameter; its values are screen coordinates.
        /// </summary>
        [StructLayout( LayoutKind.Sequential )]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Windows 11 is Windows 10's version number from build 22000 on.
        /// </summary>
        public static bool IsWindows11OrAbove() => OperatingSystem.IsWindowsVersionAtLeast( 10, 0, 22000 );

        [DllImport( "user32.dll" )]
        [return: MarshalAs( UnmanagedType.Bool )]
        public static extern bool IsWindow( IntPtr hWnd );

        [DllImport( "user32.dll", SetLastError = true )]
        public static extern int GetWindowLong( IntPtr hWnd, int nIndex );

        [DllImport( "user32.dll", SetLastError = true )]
        public static extern IntPtr GetWindowLongPtr( IntPtr hWnd, int nIndex );

        [DllImport( "user32.dll", SetLastError = true )]
        public static extern IntPtr SetWindowLongPtr( IntPtr hWnd, int nIndex, IntPtr dwNewLong );

        [DllImport( "user32.dll", SetLastError = true )]
        [return: MarshalAs( UnmanagedType.Bool )]
        public static extern bool SetWindowPos( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags );

        [DllImport( "user32.dll" )]
        public static extern IntPtr GetSystemMenu( IntPtr hWnd, [MarshalAs( UnmanagedType.Bool )] bool bRevert );

        [DllImport( "user32.dll" )]
        public static extern int EnableMenuItem( IntPtr hMenu, uint uIDEnableItem, uint uEnable );

        [DllImport( "user32.dll", SetLastError = true )]
        [return: MarshalAs( UnmanagedType.Bool )]
        public static extern bool GetWindowRect( IntPtr hWnd, out RECT lpRect );
    }

    /// <summary>
    /// The desktop window manager calls that give a window Windows 11's frame.
    /// </summary>
    internal static class DwmApi
    {
        private const int DWMWA_WINDOW_CORNER_PREFERENCE = 33;
        private const int DWMWA_BORDER_COLOR = 34;
        private const int DWMWCP_ROUND = 2;
        /// <summary>
        /// All bits set asks DWM for the system's default border color rather than a specific color
        /// value.
        /// </summary>
        private const uint DWMWA_COLOR_DEFAULT = 0xFFFFFFFF;

        [DllImport( "dwmapi.dll" )]
        private static extern int DwmSetWindowAttribute( IntPtr hwnd, int attribute, ref int value, int size );

        [DllImport( "dwmapi.dll" )]
        private static extern int DwmSetWindowAttribute( IntPtr hwnd, int attribute, ref uint value, int size );

        public static void DwsSetWindowRoundedCorners( IntPtr hWnd )
        {
            int preference = DWMWCP_ROUND;
            DwmSetWindowAttribute( hWnd, DWMWA_WINDOW_CORNER_PREFERENCE, ref preference, sizeof( int ) );
        }

        public static void DwmSetWindowBorderDefault( IntPtr hWnd )
        {
            uint color = DWMWA_COLOR_DEFAULT;
            DwmSetWindowAttribute( hWnd, DWMWA_BORDER_COLOR, ref color, sizeof( uint ) );
        }
    }
}
