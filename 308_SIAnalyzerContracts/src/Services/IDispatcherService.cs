using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace SIAnalyzer.Contracts.Services;

/// <summary>
/// Marshals work onto one dispatcher thread. Initialize must be called first, on the thread whose
/// dispatcher should be used, because Run and RunAsync rely on it.
/// </summary>
public interface IDispatcherService
{
    /// <summary>
    /// Initializes the dispatcher used for processing Invoke and BeginInvoke actions.
    /// </summary>
    void Initialize();

    /// <summary>
    /// Executes the specified action synchronously on the thread the Dispatcher is associated with.
    /// </summary>
    void Run(Action action, DispatcherPriority dispatcherPriority);

    /// <summary>
    /// Executes the specified action asynchronously on the thread the Dispatcher is associated with.
    /// </summary>
    Task RunAsync(Action action, DispatcherPriority dispatcherPriority);
}
