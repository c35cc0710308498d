using System;
using System.Windows;

namespace Autodesk.Weave.Wpf.Commands
{
    /// <inheritdoc cref="IRelayCommand{T}"/>
    public class RelayCommand<T> : IRelayCommand<T>
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand( Action<T> execute, Func<T, bool> canExecute = null )
        {
            _execute = execute ?? throw new ArgumentNullException( nameof( execute ) );
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute( T parameter ) => _canExecute?.Invoke( parameter ) ?? true;

        public void Execute( T parameter ) => _execute( parameter );

        /// <summary>
        /// A parameter that is not a T reaches the delegates as default(T).
        /// </summary>
        public bool CanExecute( object parameter ) => CanExecute( parameter is T typed ? typed : default );

        public void Execute( object parameter ) => Execute( parameter is T typed ? typed : default );

        public void NotifyCanExecuteChanged()
        {
            var dispatcher = Application.Current?.Dispatcher;
            if( dispatcher != null && !dispatcher.CheckAccess() )
            {
                dispatcher.Invoke( NotifyCanExecuteChanged );
                return;
            }

            CanExecuteChanged?.Invoke( this, EventArgs.Empty );
        }
    }
}
