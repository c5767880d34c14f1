// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DevExpress.Mvvm {
    /// <summary>
    /// A command that runs a task. ExecuteAsync starts it when CanExecute allows and answers the
    /// task (a finished one when it may not run); while it runs, IsExecuting is true and
    /// CanExecute is false, so it never runs twice at once.
    /// </summary>
    public class AsyncCommand<T> : ICommand {
        readonly Func<T, Task> execute;
        readonly Func<T, bool> canExecute;
        EventHandler canExecuteChanged;
        public AsyncCommand(Func<T, Task> executeMethod) : this(executeMethod, null) {
        }
        public AsyncCommand(Func<T, Task> executeMethod, Func<T, bool> canExecuteMethod) {
            execute = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            canExecute = canExecuteMethod;
        }
        public bool IsExecuting { get; private set; }
        public event EventHandler CanExecuteChanged {
            add { canExecuteChanged += value; CommandManager.RequerySuggested += value; }
            remove { canExecuteChanged -= value; CommandManager.RequerySuggested -= value; }
        }
        public bool CanExecute(T parameter) {
            return !IsExecuting && (canExecute == null || canExecute(parameter));
        }
        public void Execute(T parameter) {
            ExecuteAsync(parameter);
        }
        public async Task ExecuteAsync(T parameter) {
            if(!CanExecute(parameter))
                return;
            IsExecuting = true;
            RaiseCanExecuteChanged();
            try {
                await execute(parameter);
            } finally {
                IsExecuting = false;
                RaiseCanExecuteChanged();
            }
        }
        public void RaiseCanExecuteChanged() {
            canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        bool ICommand.CanExecute(object parameter) {
            return CanExecute(DelegateCommand<T>.ConvertParameter(parameter));
        }
        void ICommand.Execute(object parameter) {
            Execute(DelegateCommand<T>.ConvertParameter(parameter));
        }
    }

    /// <summary>A task command without a parameter.</summary>
    public class AsyncCommand : AsyncCommand<object> {
        public AsyncCommand(Func<Task> executeMethod) : this(executeMethod, null) {
        }
        public AsyncCommand(Func<Task> executeMethod, Func<bool> canExecuteMethod)
            : base(_ => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : _ => canExecuteMethod()) {
            if(executeMethod == null)
                throw new ArgumentNullException(nameof(executeMethod));
        }
    }
}
