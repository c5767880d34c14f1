using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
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

        public ICommand CancelCommand { get; }

        public CancellationToken CancellationToken => cancellation.Token;

        /// <summary>Runs the work; the returned task ends with it.</summary>
        public Task Start() => OnStart();

        protected abstract Task OnStart();
    }
}
