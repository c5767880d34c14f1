/*
 * Loads one value of T in the background for binding. The constructor passes CreateValue to
 * AsyncTaskRunner, and CreateValue sets IsLoading while it awaits the factory's task, then stores
 * the result in Value.
 */
using Melnotro.Controls.Wpf;
using System;
using System.Threading.Tasks;

namespace Melnotro.Altimade.UI.Infrastructure
{
    public class PropertyLoader<T> : NotifyPropertyChangedBase
    {
        private readonly Func<Task<T>> taskFactory;
        private bool isLoading;
        private T propertyValue;

        public PropertyLoader(Func<Task<T>> taskFactory)
        {
            this.taskFactory = taskFactory;
            Start();
        }

        public T Value
        {
            get => propertyValue;
            private set => Set(ref propertyValue, value);
        }

        public bool IsLoading
        {
            get => isLoading;
            set => Set(ref isLoading, value);
        }

        private void Start()
        {
            AsyncTaskRunner.RunAsync(CreateValue);
        }

        private async Task CreateValue()
        {
            IsLoading = true;

            try
            {
                Value = await taskFactory();
            }
            finally
            {
                // The finally clears IsLoading even when the factory task fails. In that case
                // Value keeps what it had, which is default(T) before any load succeeds.
                IsLoading = false;
            }
        }
    }
}
