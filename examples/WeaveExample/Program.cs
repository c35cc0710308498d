// Starts a WPF application with the control library's dark gray theme and styles merged, and
// shows a window of its controls.
using System;
using System.Windows;
using Autodesk.Weave.Wpf;

namespace WeaveExample;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        var application = new Application();
        Utils.ApplyTheme(application, Utils.ThemeId.WeaveDarkGray);
        // The window comes first, so it is the main window that ApplyControlStyles gives the
        // library's window style.
        var window = new MainWindow();
        Utils.ApplyControlStyles(application);
        application.Run(window);
    }
}
