using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// A long task shown in a wait window (<see cref="Views.PleaseWaitView"/>): the subclass's work runs
    /// once started, reporting its message and progress; the user's cancel is handed to it as a token.
    /// </summary>
    public abstract class PleaseWaitViewModel : NotifyPropertyChangedBase
    {
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        private string progressMessage;
        private int progressValue;
        private int progressMaxValue = 100;

        protected PleaseWaitViewModel()
        {
            CancelCommand = new RelayCommand<object>(_ => cancellation.Cancel());
        }

        public string ProgressMessage
        {
            get => progressMessage;
            set => Set(ref progressMessage, value);
        }

        public int ProgressValue
        {
            get => progressValue;
            set => Set(ref progressValue, value);
        }

        public int ProgressMaxValue
        {
            get => progressMaxValue;
            set => Set(ref progressMaxValue, value);
        }

        public ICommand CancelCommand { get; }

        public CancellationToken CancellationToken => cancellation.Token;

        public bool IsCancelled => cancellation.IsCancellationRequested;

        /// <summary>The dispatcher of the thread that made the task (the window's).</summary>
        public Dispatcher UiDispatcher { get; protected set; } = Dispatcher.CurrentDispatcher;

        /// <summary>Runs the work; the returned task ends with it.</summary>
        public Task Start() => OnStart();

        protected abstract Task OnStart();
    }
}
