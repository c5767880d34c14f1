/*
 * Exposes a value loaded asynchronously from a task factory, for binding. Construction starts the
 * load at once through AsyncTaskRunner.RunAsync. Value keeps default(T) until the task finishes,
 * and IsLoading is true while it runs.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.FileActions;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Comments.UI.Utilities
{
    public class PropertyLoader<T> : NotifyPropertyChangedBase
    {
        private readonly Func<Task<T>> taskFactory;
        private T propertyValue;
        private bool isLoading;

        public PropertyLoader(Func<Task<T>> taskFactory)
        {
            this.taskFactory = taskFactory;
            Start();
        }

        public T Value
        {
            get { return propertyValue; }
            private set { Set(ref propertyValue, value); }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set { Set(ref isLoading, value); }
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
                // Runs the factory once. A failed task leaves Value unchanged, and the finally
                // block still clears IsLoading.
                Value = await taskFactory();
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
