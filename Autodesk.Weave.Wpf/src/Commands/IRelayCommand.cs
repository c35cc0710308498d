using System.Windows.Input;

namespace Autodesk.Weave.Wpf.Commands
{
    /// <summary>
    /// A wrapper of the <see cref="ICommand"/> interface with an additional method to raise
    /// the CanExecuteChanged event manually.
    /// </summary>
    public interface IRelayCommand : ICommand
    {
        /// <summary>
        /// Raises <see cref="ICommand.CanExecuteChanged"/> on the UI thread.
        /// </summary>
        void NotifyCanExecuteChanged();
    }

    /// <inheritdoc cref="IRelayCommand"/>
    /// <typeparam name="T">The input param type.</typeparam>
    public interface IRelayCommand<in T> : IRelayCommand
    {
        /// <inheritdoc cref="ICommand.CanExecute(object)"/>
        bool CanExecute(T parameter);

        /// <inheritdoc cref="ICommand.Execute(object)"/>
        void Execute(T parameter);
    }
}
