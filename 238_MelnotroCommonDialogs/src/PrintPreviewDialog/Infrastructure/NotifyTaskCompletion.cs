using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure
{
    /// <summary>
    /// A result computed in the background for a binding: Result holds the initial value until the
    /// work finishes, then its outcome, and PropertyChanged tells the binding. Cancel asks the work
    /// to stop through its token; a cancelled or failed run leaves the initial value.
    /// </summary>
    public sealed class NotifyTaskCompletion<TResult> : INotifyPropertyChanged
    {
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        private TResult result;

        public NotifyTaskCompletion(Func<CancellationToken, TResult> work, TResult initialResult = default)
        {
            result = initialResult;
            var token = cancellation.Token;
            Task = System.Threading.Tasks.Task.Run(() => work(token), token);
            Task.ContinueWith(OnCompleted, TaskScheduler.Default);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Task<TResult> Task { get; }

        public TResult Result => result;

        public bool IsCompleted => Task.IsCompleted;

        public bool IsSuccessfullyCompleted => Task.Status == TaskStatus.RanToCompletion;

        public bool IsFaulted => Task.IsFaulted;

        public string ErrorMessage => Task.Exception?.InnerException?.Message;

        public void Cancel() => cancellation.Cancel();

        private void OnCompleted(Task<TResult> task)
        {
            if (task.Status == TaskStatus.RanToCompletion && !cancellation.IsCancellationRequested)
            {
                result = task.Result;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Result)));
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsCompleted)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSuccessfullyCompleted)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsFaulted)));
        }
    }
}
