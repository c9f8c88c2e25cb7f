/*
 * Adapts delegates to ICommand: Execute casts the parameter to T and calls the action, and
 * CanExecute calls the optional predicate, counting a missing one as true. CanExecuteChanged
 * forwards to CommandManager.RequerySuggested, so WPF re-queries the state on its own schedule.
 */
using System;
using System.Windows.Input;

namespace Wpf.Core
{
    public class RelayCommand<T> : ICommand
    {
        private readonly Predicate<T> _predicate = null;
        private readonly Action<T> _action = null;

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public RelayCommand(Action<T> action) : this(null, action)
        {
        }

        public RelayCommand(Predicate<T> predicate, Action<T> action)
        {
            _action = action ?? throw new ArgumentNullException("action");
            _predicate = predicate;
        }

        public bool CanExecute(object parameter)
        {
            // The cast throws InvalidCastException when the parameter is not a T, and a null
            // parameter with a value-type T throws NullReferenceException.
            return _predicate == null || _predicate((T)parameter);
        }

        public void Execute(object parameter)
        {
            _action((T)parameter);
        }
    }
}

namespace Wpf.Core
{
    /// <summary>
    /// A command whose parameter is not typed.
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action<object> action) : base(action)
        {
        }
    }
}
