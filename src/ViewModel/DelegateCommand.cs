/*
 * ICommand wrapper that turns an untyped command parameter into T and runs a typed action, with an
 * optional typed predicate. A null parameter becomes default(T). With no predicate, CanExecute is
 * always true. CanExecuteChanged fires only when RaiseCanExecuteChanged is called.
 */
using System.Windows.Input;

namespace winreg.ViewModel{
    public class DelegateCommand<T> : ICommand{
        private readonly Predicate<T> _canExecute;
        private readonly Action<T> _execute;

        public DelegateCommand(Action<T> execute) : this(execute, null){}
        public DelegateCommand(Action<T> execute, Predicate<T> canExecute){
            _execute    = execute;
            _canExecute = canExecute;
        }
        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter){
            if (_canExecute == null) { return true;  }
            else {
                // Convert.ChangeType requires the parameter to be convertible to T and throws if
                // it is not, for example when a non-IConvertible object is passed.
                return _canExecute(parameter != null ? (T)Convert.ChangeType(parameter, typeof(T)) : default(T));
            }
        }
        public void Execute(object? parameter)   { _execute(parameter != null ? (T)Convert.ChangeType(parameter, typeof(T)) : default(T)); }
        public void RaiseCanExecuteChanged()     {
            if (CanExecuteChanged != null) { 
                CanExecuteChanged(this, EventArgs.Empty); 
            }
        }
    }
}
