/*
 * Caches generic component templates and filters along with their load state. A loader calls
 * StartLoading, may call FinishLoadingFilters, and ends with FinishLoadingTemplates or
 * ErrorLoading. LoadingTask completes only on those two end calls, so filters must be set before
 * templates if awaiters are to see them. SetAvailable(false) clears all data and releases any
 * waiters.
 */
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.GenericComponents.Contracts.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Generics
{
    public class GenericComponentsCache : IGenericComponentsCache
    {
        /// <summary>
        /// Replaced by a StartLoading after the last load finished; a load started while one is
        /// pending keeps it, so callers awaiting the earlier load wait for the later one.
        /// </summary>
        private TaskCompletionSource<object> taskSource;
        private Exception exception;

        public bool IsAvailable { get; private set; }

        public bool IsLoading { get; private set; }

        public Task LoadingTask => taskSource.Task;

        public bool IsError => exception != null;

        /// <summary>
        /// This throws when no error is stored, so check IsError first.
        /// </summary>
        public string ErrorMessage => exception.Message;

        public IReadOnlyCollection<IGenericComponentTemplateInfo> Templates { get; private set; }

        public IReadOnlyDictionary<string, IReadOnlyCollection<IGenericTypedFilter>> Filters { get; private set; }

        public GenericComponentsCache()
        {
            // The source starts already completed, so LoadingTask can be awaited at once and the
            // first StartLoading creates a fresh source.
            taskSource = new TaskCompletionSource<object>();
            taskSource.TrySetResult(null);
        }

        public void SetAvailable(bool isAvailable)
        {
            IsAvailable = isAvailable;
            if (!isAvailable)
            {
                Templates = null;
                Filters = null;
                exception = null;
                // If a load is pending, this completes it successfully even though Templates is
                // now null.
                taskSource.TrySetResult(null);
                IsLoading = false;
            }
        }

        public void StartLoading()
        {
            Templates = null;
            Filters = null;
            exception = null;
            if (taskSource.Task.IsCompleted)
                taskSource = new TaskCompletionSource<object>();
            IsLoading = true;
        }

        public void FinishLoadingTemplates(IReadOnlyCollection<IGenericComponentTemplateInfo> templates)
        {
            Templates = templates;
            exception = null;
            taskSource.TrySetResult(null);
            IsLoading = false;
        }

        public void FinishLoadingFilters(IReadOnlyDictionary<string, IReadOnlyCollection<GenericTypedFilter>> filters)
        {
            // This copies the filters into a new dictionary. IReadOnlyCollection<out T> is
            // covariant, so each collection is stored as-is under its interface element type.
            Filters = filters.Select(d => new KeyValuePair<string, IReadOnlyCollection<IGenericTypedFilter>>(d.Key, d.Value)).ToDictionary(k => k.Key, k => k.Value);
        }

        public void ErrorLoading(Exception ex)
        {
            Templates = null;
            Filters = null;
            exception = ex;
            // If the task has already completed, for example after FinishLoadingTemplates, this
            // has no effect on awaiters, but IsError still becomes true.
            taskSource.TrySetException(ex);
            IsLoading = false;
        }
    }
}
