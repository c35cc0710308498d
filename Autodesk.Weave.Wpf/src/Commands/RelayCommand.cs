/*
 * Wraps an action as a WPF command whose CanExecute is always true; the untyped interface members
 * pass on the parameter as T, and NotifyCanExecuteChanged raises its event on the application's
 * dispatcher thread.
 */
using System;
using System.Windows;

namespace Autodesk.Weave.Wpf.Commands
{
    /// <inheritdoc cref="IRelayCommand{T}"/>
    public class RelayCommand<T> : IRelayCommand<T>
    {
        private readonly Action<T> _execute;

        public RelayCommand( Action<T> execute )
        {
            _execute = execute ?? throw new ArgumentNullException( nameof( execute ) );
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute( T parameter ) => true;

        public void Execute( T parameter ) => _execute( parameter );

        /// <summary>
        /// A parameter that is not a T reaches the action as default(T).
        /// </summary>
        public bool CanExecute( object parameter ) => CanExecute( parameter is T typed ? typed : default );

        public void Execute( object parameter ) => Execute( parameter is T typed ? typed : default );

        public void NotifyCanExecuteChanged()
        {
            var dispatcher = Application.Current?.Dispatcher;
            if( dispatcher != null && !dispatcher.CheckAccess() )
            {
                // Invoke blocks until the UI thread has rerun this method, where CheckAccess
                // passes and the event is raised; the return keeps it from being raised a second
                // time here.
                dispatcher.Invoke( NotifyCanExecuteChanged );
                return;
            }

            CanExecuteChanged?.Invoke( this, EventArgs.Empty );
        }
    }
}
