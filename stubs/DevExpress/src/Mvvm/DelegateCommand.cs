// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Windows.Input;

namespace DevExpress.Mvvm {
    /// <summary>
    /// A command that runs its delegate. CanExecute asks the can-execute delegate (true when
    /// there is none); Execute does nothing while CanExecute is false. CanExecuteChanged follows
    /// WPF's CommandManager and RaiseCanExecuteChanged.
    /// </summary>
    public class DelegateCommand<T> : ICommand<T> {
        readonly Action<T> execute;
        readonly Func<T, bool> canExecute;
        EventHandler canExecuteChanged;
        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, null) {
        }
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod) {
            execute = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            canExecute = canExecuteMethod;
        }
        public event EventHandler CanExecuteChanged {
            add { canExecuteChanged += value; CommandManager.RequerySuggested += value; }
            remove { canExecuteChanged -= value; CommandManager.RequerySuggested -= value; }
        }
        public bool CanExecute(T parameter) {
            return canExecute == null || canExecute(parameter);
        }
        public void Execute(T parameter) {
            if(CanExecute(parameter))
                execute(parameter);
        }
        public void RaiseCanExecuteChanged() {
            canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        bool ICommand.CanExecute(object parameter) {
            return CanExecute(ConvertParameter(parameter));
        }
        void ICommand.Execute(object parameter) {
            Execute(ConvertParameter(parameter));
        }
        /// <summary>A parameter of another type (a string from XAML ...) is converted to T; null gives default(T).</summary>
        internal static T ConvertParameter(object parameter) {
            if(parameter == null)
                return default(T);
            if(parameter is T value)
                return value;
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if(type.IsEnum)
                return (T)(parameter is string name ? Enum.Parse(type, name) : Enum.ToObject(type, parameter));
            return (T)Convert.ChangeType(parameter, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A command without a parameter: runs its action when CanExecute allows.</summary>
    public class DelegateCommand : DelegateCommand<object> {
        public DelegateCommand(Action executeMethod) : this(executeMethod, null) {
        }
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(_ => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : _ => canExecuteMethod()) {
            if(executeMethod == null)
                throw new ArgumentNullException(nameof(executeMethod));
        }
    }
}
