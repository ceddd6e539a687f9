// Stand-in for WPFCommonViewModel's RelayCommand<T> as 031 uses it: an ICommand that runs the action with the
// parameter, when the predicate (if any) allows; CanExecuteChanged follows WPF's CommandManager.
using System;
using System.Windows.Input;

namespace WPFCommonViewModel.Command
{
    public class RelayCommand<T> : ICommand
    {
        readonly Action<T> execute;
        readonly Predicate<T> canExecute;

        public RelayCommand(Action<T> execute) : this(execute, null) { }

        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) => canExecute == null || canExecute((T)parameter);

        public void Execute(object parameter) => execute((T)parameter);
    }

    /// <summary>The parameterless form 041's About box uses.</summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action execute) : base(_ => execute()) { }
    }
}
