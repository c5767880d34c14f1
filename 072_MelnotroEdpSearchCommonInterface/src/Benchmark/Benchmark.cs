using System.Diagnostics;
using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.Search.Common.Interfaces.Benchmark;

/// <summary>
/// Measures an operation from its creation to its disposal and logs the time. With a dispatcher,
/// the UI's work queued until then is waited for first, so the time is what the user waited; the
/// action given then gets the milliseconds, unless <see cref="CancelAction"/> was called.
/// </summary>
public sealed class Benchmark : IDisposable
{
    private readonly IBenchmarkLogger logger;
    private readonly IUiDispatcher dispatcher;
    private readonly string description;
    private readonly Stopwatch stopwatch = Stopwatch.StartNew();
    private Action<long> postAction;

    public Benchmark(IBenchmarkLogger logger, string description)
        : this(logger, null, description, null)
    {
    }

    public Benchmark(IBenchmarkLogger logger, IUiDispatcher dispatcher, string description, Action<long> postAction)
    {
        this.logger = logger;
        this.dispatcher = dispatcher;
        this.description = description;
        this.postAction = postAction;
    }

    /// <summary>
    /// The operation was given up (a newer one replaces it): its time is still logged, but the
    /// action is not run.
    /// </summary>
    public void CancelAction()
    {
        postAction = null;
    }

    public void Dispose()
    {
        if (!stopwatch.IsRunning)
        {
            return;
        }

        dispatcher?.Invoke(() => { });
        stopwatch.Stop();
        logger?.Log(description, stopwatch.ElapsedMilliseconds);
        postAction?.Invoke(stopwatch.ElapsedMilliseconds);
    }
}
