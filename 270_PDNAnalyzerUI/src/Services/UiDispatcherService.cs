/*
 * Queues actions onto the WPF application's dispatcher at a given priority, either fire-and-forget
 * or as an awaitable Task. Initialize must be called first, because it captures the dispatcher
 * that both methods use.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using PDNAnalyzer.Contracts.Services;
using System.Threading.Tasks;

namespace PDNAnalyzer.UI.Services
{
    public class UiDispatcherService : IDispatcherService
    {
        private Dispatcher dispatcher;

        public void Initialize()
        {
            dispatcher = Application.Current.Dispatcher;
        }

        public void Run(Action action, DispatcherPriority dispatcherPriority)
        {
            // A null action is ignored here.
            if (action == null) return;
            dispatcher.BeginInvoke(action, dispatcherPriority);
        }

        public Task RunAsync(Action action, DispatcherPriority dispatcherPriority)
        {
            var task = dispatcher.BeginInvoke(action, dispatcherPriority);

            return task.Task;
        }
    }
}
