/*
 * Bindable wrapper that awaits a task given at construction and shows IsLoading while it waits.
 * The outcome goes to a subclass through ProcessResults or ProcessException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.PartSearch.Views.Common.Infrastructure
{
    public abstract class AsyncBindingValue<TResult> : NotifyPropertyChangedBase
    {
        private bool isLoading;
        public bool IsLoading
        {
            get => isLoading;
            private set => Set(ref isLoading, value);
        }

        protected AsyncBindingValue(Task<TResult> loadTask)
        {
            LoadTask = loadTask;
        }
        
        private Task<TResult> LoadTask { get; }

        /// <summary>
        /// Exceptions thrown by ProcessResults are also caught and sent to ProcessException.
        /// Because of ConfigureAwait(false), both handlers and the final IsLoading reset may run on
        /// a thread-pool thread.
        /// </summary>
        public async void Load()
        {
            try
            {
                IsLoading = true;
                var result = await LoadTask.ConfigureAwait(false);
                ProcessResults(result);
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        protected abstract void ProcessResults(TResult result);

        protected virtual void ProcessException(Exception exception) { }
    }
}
