using System.ComponentModel;
using System.Windows.Input;

namespace Melnotro.BOM.Common.UI.Utils
{
    /// <summary>
    /// A command whose enablement and title come from one state function (<see cref="CommandState"/>),
    /// asked for the parameter each time WPF asks whether it can run; the title is announced when it
    /// changes. With <c>executeOnce</c> it runs the first time only.
    /// </summary>
    public class TitledCommand<T> : ICommand, INotifyPropertyChanged
    {
        private readonly Action<T> execute;
        private readonly Func<T, CommandState> getState;
        private readonly bool executeOnce;
        private bool executed;
        private string title;

        public TitledCommand(Action<T> execute, Func<T, CommandState> getState, bool executeOnce = false)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.getState = getState;
            this.executeOnce = executeOnce;
        }

        public string Title => title;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter)
        {
            var state = getState?.Invoke(parameter is T value ? value : default);
            if (state != null && state.Header != title)
            {
                title = state.Header;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title)));
            }
            return !(executeOnce && executed) && (state?.CanExecute ?? true);
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(parameter))
                return;
            executed = true;
            execute(parameter is T value ? value : default);
        }
    }

    /// <summary>A <see cref="TitledCommand{T}"/> without a parameter.</summary>
    public class TitledCommand : TitledCommand<object>
    {
        public TitledCommand(Action execute, Func<CommandState> getState, bool executeOnce = false)
            : base(_ => execute(), getState == null ? null : _ => getState(), executeOnce)
        {
        }
    }
}
