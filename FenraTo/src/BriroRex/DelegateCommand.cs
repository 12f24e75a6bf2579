/*
 * Wraps two delegates as an ICommand: Execute forwards the parameter to the action, and CanExecute
 * asks the predicate but raises CanExecuteChanged only when its answer differs from the last one.
 */
using System;
using System.Windows.Input;
namespace BriroRex {
    public class DelegateCommand : ICommand {
        private Action<object> execute;
        private Func<object, bool> canExecute;
        /// <summary>
        /// Starts false, so a first false answer raises no event while a first true answer does.
        /// </summary>
        private bool cachedCanExecute;
        public DelegateCommand(Action<object> executeAction, Func<object, bool> canExecute) {
            this.execute = executeAction;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;
        public bool CanExecute(object parameter) {
            bool newCanExecute = canExecute(parameter);
            if (cachedCanExecute != newCanExecute) {
                cachedCanExecute = newCanExecute;
                if (CanExecuteChanged != null) {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
            return cachedCanExecute;
        }

        public void Execute(object parameter) {
            execute(parameter);
        }
    }

}
