// Stand-in for the maker's WPF window base: a Window that hands the Help command to OnContextHelp.
using System.Windows;
using System.Windows.Input;

namespace Autodesk.UI.Windows
{
    public class ChildWindow : Window
    {
        public ChildWindow()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, (_, e) => e.Handled = OnContextHelp()));
        }

        /// <summary>
        /// Called when the Help command reaches the window; true marks it handled.
        /// </summary>
        protected virtual bool OnContextHelp()
        {
            return false;
        }
    }
}
