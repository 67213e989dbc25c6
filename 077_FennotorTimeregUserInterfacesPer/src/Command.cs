/*
 * Wraps a delegate as a WPF ICommand: Execute always runs the supplied action, and CanExecute
 * returns true unless an optional predicate is supplied and returns false for the parameter.
 */
using System;
using System.Windows.Input;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    public class Command : ICommand
    {
        private readonly Func<object, bool> canExecute;
        private readonly Action<object> execute;

        
        public Command(Action<object> execute, Func<object,bool> canExecute = null)
        {
            // A null action is rejected here so Execute can call it without a check; a null
            // predicate is allowed and means the command can always run.
            if (execute == null) throw new ArgumentNullException("execute");
            this.execute = execute;
            this.canExecute = canExecute;
        }
        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }

}
