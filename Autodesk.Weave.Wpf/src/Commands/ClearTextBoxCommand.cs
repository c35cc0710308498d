/*
 * Command that empties whatever TextBox it receives as its parameter. It always reports that it
 * can run, and it does nothing when the parameter is anything else.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Autodesk.Weave.Wpf.Commands
{
    internal class ClearTextBoxCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            TextBox textBox = parameter as TextBox;
            if (textBox != null)
            {
                textBox.Clear();
            }
        }

        /// <summary>
        /// CanExecute never changes its answer, so this only exists to let callers notify bound
        /// controls by hand.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
