/*
 * Times the routing phases named by RouteTimings and reports feature usage and values to the
 * analytics monitor. Start records which phase is running and starts a stopwatch. Stop stores the
 * elapsed time in that phase's slot, while Cancel discards it. Both then clear the running state,
 * so each does nothing unless a phase is running. Monitor calls in Stop, Cancel and Track are
 * skipped when the monitor was disabled at construction.
 */
using System.Diagnostics;
using DXP;

namespace ActiveRoute;

internal class RouteTracker
{
    public const string CompletionPercentFeature = "Completion.Percent";
    public const string LayersCountFeature = "Layers.Count";
    public const string NetsCountFeature = "Nets.Count";
    private const string ServerName = "ActiveRoute";
    private const string FeatureName = "Route";
    /// <summary>
    /// One name per RouteTimings value, indexed by the enum's integer value, such as
    /// "Route.Routing".
    /// </summary>
    private readonly string[] features;
    private readonly TimeSpan[] timings;
    private readonly bool monitorEnabled;
    private readonly IAnalyticsMonitor monitor;
    /// <summary>
    /// -1 means no phase is running.
    /// </summary>
    private int curIndex = -1;
    private Stopwatch? stopWatch;
    /// <summary>
    /// Sums all slots. A phase never stopped adds zero, and a phase stopped twice keeps only its
    /// last duration.
    /// </summary>
    public TimeSpan TotalTime
    {
        get
        {
            var total = TimeSpan.Zero;
            Array.ForEach(timings, t => total += t);
            return total;
        }
    }

    private bool Started => curIndex != -1;

    public RouteTracker()
    {
        monitor = GlobalVars.AnalyticsMonitor;
        monitorEnabled = monitor.GetEnabled();
        var names = Enum.GetNames(typeof(RouteTimings));
        timings = new TimeSpan[names.Length];
        features = names.Select(n => FeatureName + "." + n).ToArray();
        Reset();
    }

    public TimeSpan GetTiming(RouteTimings timing) => timings[(int)timing];

    public void Start(RouteTimings timing)
    {
        curIndex = (int)timing;
        stopWatch = Stopwatch.StartNew();
        monitor.TrackFeatureStart(ServerName, features[curIndex]);
    }

    public void Stop()
    {
        if (!Started) { return; }

        if (monitorEnabled)
        {
            monitor.TrackFeatureStop(ServerName, features[curIndex]);
        }

        // stopWatch is set here, because Started implies that Start ran.
        timings[curIndex] = stopWatch!.Elapsed;
        Reset();
    }

    /// <summary>
    /// The phase's slot keeps whatever an earlier Stop stored.
    /// </summary>
    public void Cancel()
    {
        if (!Started) { return; }

        if (monitorEnabled)
        {
            monitor.TrackFeatureCancel(ServerName, features[curIndex]);
        }

        Reset();
    }

    public void Track()
    {
        if (!monitorEnabled) { return; }

        monitor.TrackFeature(ServerName, FeatureName);
    }

    public void Track(string feature, int value)
    {
        if (!monitorEnabled) { return; }

        monitor.TrackFeatureValue(ServerName, feature, value);
    }

    private void Reset()
    {
        stopWatch = null;
        curIndex = -1;
    }
}
