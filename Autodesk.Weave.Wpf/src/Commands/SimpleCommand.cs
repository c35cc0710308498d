/*
 * Wraps a typed action and an optional predicate as a WPF ICommand, converting each untyped
 * parameter to T before calling either.
 */
using System;
using System.Windows.Input;

namespace Autodesk.Weave.Wpf.Commands
{
    public class SimpleCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public event EventHandler CanExecuteChanged;

        public SimpleCommand(Func<T, bool> canExecute = null, Action<T> execute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// A parameter that is not a T, null included, reaches the predicate as default(T); with no
        /// predicate, the command is always enabled.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute?.Invoke(parameter is T ? (T)parameter : default) ?? true;

        public void Execute(object parameter)
        {
            _execute?.Invoke(parameter is T ? (T)parameter : default);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
