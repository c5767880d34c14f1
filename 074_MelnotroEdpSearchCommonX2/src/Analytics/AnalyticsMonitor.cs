/*
 * Wraps the client's analytics monitor so callers record features, values and timings under a
 * settable Scope, which every wrapped call receives except the TrackValue overload with its own
 * scope. TrackTiming and TrackPerformance first ask the underlying monitor whether it is enabled
 * and return TryFinally.Nothing() when it is not. Benchmark times from construction to Dispose and
 * reports the milliseconds back through TrackValue.
 */
using System;
using System.Diagnostics;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.Interfaces.Utils;

namespace Melnotro.Edp.Search.Common.X2.Analytics;

public sealed class AnalyticsMonitor : IAnalyticsMonitor
{
    /// <summary>
    /// Fetched from the global client API each time an instance is constructed, so construction
    /// depends on that API being reachable at that moment.
    /// </summary>
    private readonly RT_AnalyticsMonitorInterface.IAnalyticsMonitor monitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();

    /// <summary>
    /// Null until a caller sets it; Benchmark uses it only when it was given no scope of its own.
    /// </summary>
    public string Scope { get; set; }

    public bool DebugMode { get; set; }

    public void TrackFeature(string feature)
    {
        monitor.TrackFeature(Scope, feature);
    }

    public void TrackFeatureStart(string feature)
    {
        monitor.TrackFeatureStart(Scope, feature);
    }

    public void TrackFeatureStop(string feature)
    {
        monitor.TrackFeatureStop(Scope, feature);
    }

    public void TrackFeatureCancel(string feature)
    {
        monitor.TrackFeatureCancel(Scope, feature);
    }

    public void TrackValue(string name, int value)
    {
        TrackValue(name, value, Scope);
    }

    public void TrackValue(string name, int value, string scope)
    {
        monitor.TrackFeatureValue(scope, name, value);
    }

    public void TrackValueBoolean(string name, bool value)
    {
        monitor.TrackFeatureBoolean(Scope, name, value);
    }

    /// <summary>
    /// The first delegate tracks the start and the second the stop.
    /// </summary>
    public IDisposable TrackTiming(string feature)
    {
        if (!monitor.GetEnabled())
        {
            return TryFinally.Nothing();
        }

        return new TryFinally(delegate
        {
            TrackFeatureStart(feature);
        }, delegate
        {
            TrackFeatureStop(feature);
        });
    }

    /// <summary>
    /// Unlike the two Create methods, this checks the enabled flag first, and it always uses the
    /// server performance scope.
    /// </summary>
    public IDisposable TrackPerformance(string feature, IUiDispatcher dispatcher = null)
    {
        if (!monitor.GetEnabled())
        {
            return TryFinally.Nothing();
        }

        return CreateServerPerformanceBenchmark(feature, dispatcher);
    }

    /// <summary>
    /// The returned Benchmark is already running and reports under the performance scope when
    /// disposed.
    /// </summary>
    public IDisposable CreatePerformanceBenchmark(string feature, IUiDispatcher dispatcher = null)
    {
        return new Benchmark(this, dispatcher, feature, autoStart: true, Dxp.Classes.PerformanceAnalytics.GetPerformanceScope());
    }

    public IDisposable CreateServerPerformanceBenchmark(string feature, IUiDispatcher dispatcher = null)
    {
        return new Benchmark(this, dispatcher, feature, autoStart: true, Dxp.Classes.PerformanceAnalytics.GetServerPerformanceScope());
    }
}

/// <summary>
/// Reports elapsed whole milliseconds as a value named after the feature; with autoStart false,
/// nothing is timed until Start.
/// </summary>
internal class Benchmark : IDisposable
{
    private readonly Stopwatch stopwatch;

    private readonly AnalyticsMonitor analyticsMonitor;

    private readonly IUiDispatcher dispatcher;

    private readonly string feature;

    private readonly string scope;

    /// <summary>
    /// Set by CancelAction; Dispose then still stops the clock but reports nothing.
    /// </summary>
    private bool actionCanceled;

    public Benchmark(AnalyticsMonitor analyticsMonitor, IUiDispatcher dispatcher, string feature, bool autoStart = true, string scope = null)
    {
        this.analyticsMonitor = analyticsMonitor;
        this.dispatcher = dispatcher;
        this.feature = feature;
        this.scope = scope;
        stopwatch = new Stopwatch();
        if (autoStart)
        {
            stopwatch.Start();
        }
    }

    /// <summary>
    /// Start after Stop resumes the Stopwatch, so paused spans are left out of the total.
    /// </summary>
    public void Start()
    {
        stopwatch.Start();
    }

    public void Stop()
    {
        stopwatch.Stop();
    }

    public void CancelAction()
    {
        actionCanceled = true;
    }

    public void Dispose()
    {
        stopwatch.Stop();
        if (!actionCanceled)
        {
            // Convert.ToInt32 throws OverflowException above int.MaxValue milliseconds, about 24.8
            // days.
            int elapsed = Convert.ToInt32(stopwatch.ElapsedMilliseconds);
            string actualScope = scope ?? analyticsMonitor.Scope;
            // With a dispatcher the report goes through its Invoke; otherwise it runs on the
            // thread calling Dispose.
            if (dispatcher != null)
            {
                dispatcher.Invoke(delegate
                {
                    analyticsMonitor.TrackValue(feature, elapsed, actualScope);
                });
            }
            else
            {
                analyticsMonitor.TrackValue(feature, elapsed, actualScope);
            }
        }
    }
}
