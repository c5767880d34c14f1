using System.Collections.Generic;
using System.Diagnostics;

namespace VaultExplorer.Common.Services
{
    /// <summary>
    /// Times the explorer's operations by name (a start, then a stop): each stopped operation's
    /// time goes to the analytics monitor; a stop without a start is ignored.
    /// </summary>
    public sealed class OperationTrackerService
    {
        private readonly Dictionary<string, Stopwatch> running = new Dictionary<string, Stopwatch>();

        public static OperationTrackerService Current { get; } = new OperationTrackerService();

        public void TrackOperationStart(string operationName)
        {
            lock (running)
            {
                running[operationName] = Stopwatch.StartNew();
            }
        }

        public void TrackOperationStop(string operationName)
        {
            Stopwatch watch;
            lock (running)
            {
                if (!running.TryGetValue(operationName, out watch))
                    return;
                running.Remove(operationName);
            }

            watch.Stop();
            AnalyticsMonitorService.TrackFeatureValueAnalytic(operationName, watch.ElapsedMilliseconds);
        }
    }
}
