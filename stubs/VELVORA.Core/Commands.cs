// Stand-in for the maker's framework VELVORA.Core: commands.
using System;
using System.Windows.Input;

namespace VELVORA.Core.Commands
{
    public class DefaultCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public event EventHandler CanExecuteChanged;
        public event EventHandler Executed;

        public DefaultCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public bool CanExecute(object parameter = null) => canExecute?.Invoke(parameter) ?? true;

        public void Execute(object parameter = null)
        {
            execute(parameter);
            Executed?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public static class Command
    {
        public static void Execute(ICommand command, object parameter)
        {
            if (command.CanExecute(parameter))
                command.Execute(parameter);
        }
    }
}
