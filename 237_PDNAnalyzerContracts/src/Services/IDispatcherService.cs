/*
 * A contract for running actions through a WPF dispatcher at a chosen priority, either blocking or
 * as an awaitable Task.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace PDNAnalyzer.Contracts.Services
{
    public interface IDispatcherService
    {
        void Initialize();
        void Run(Action action, DispatcherPriority dispatcherPriority);
        Task RunAsync(Action action, DispatcherPriority dispatcherPriority);
    }
}
