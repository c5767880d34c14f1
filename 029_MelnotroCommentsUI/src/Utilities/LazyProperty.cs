using System.Threading;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.Utilities
{
    /// <summary>
    /// A value loaded the first time it is read: Value gives the default until the load completes,
    /// then the loaded value (PropertyChanged is raised). Cancel stops a load still running.
    /// </summary>
    public class LazyProperty<T> : NotifyPropertyChangedBase
    {
        private readonly Func<CancellationToken, Task<T>> load;
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        private bool started;
        private T value;

        public LazyProperty(Func<CancellationToken, Task<T>> load)
        {
            this.load = load;
        }

        public T Value
        {
            get
            {
                if (!started)
                {
                    started = true;
                    AsyncTaskRunner.RunAsync(Load);
                }
                return value;
            }
        }

        public void Cancel() => cancellation.Cancel();

        private async Task Load()
        {
            var loaded = await load(cancellation.Token);
            if (!cancellation.IsCancellationRequested)
                Set(ref value, loaded, nameof(Value));
        }
    }
}
