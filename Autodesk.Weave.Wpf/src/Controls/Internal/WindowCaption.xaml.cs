/*
 * Code-behind for a window caption. One shared routed command carries a string parameter that
 * names the action: minimise, maximise, restore or close. The handlers here act only on the close
 * id and close the window that hosts the caption.
 */
using System.Windows;
using System.Windows.Input;

namespace Autodesk.Weave.Wpf.Controls.Internal
{
    /// <summary>
    /// Interaction logic for WindowCaption.xaml
    /// </summary>
    internal partial class WindowCaption
    {
        public static RoutedUICommand WindowCommand = new RoutedUICommand();

        public static string MinimizeCommandId = "Minimize";
        public static string MaximizeCommandId = "Maximize";
        public static string RestoreCommandId = "Restore";
        public static string CloseCommandId = "Close";

        public WindowCaption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the close id is acted on. Any other parameter falls through and does nothing.
        /// </summary>
        private void ExecutedWindowCommand(object sender, ExecutedRoutedEventArgs e)
        {
            string commandName = e.Parameter as string;
            if (commandName != null && CloseCommandId.Equals(commandName))
            {
                SystemCommands.CloseWindow(Window.GetWindow(this));
            }
        }

        /// <summary>
        /// This handler sets CanExecute only for the close id. Other ids are left at their default,
        /// which is false unless another handler allows them.
        /// </summary>
        private void CanExecuteWindowCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            string commandName = e.Parameter as string;
            if (commandName != null && CloseCommandId.Equals(commandName))
            {
                e.CanExecute = true;
            }
        }
    }
}
