using DXP;
using RT_AnalyticsMonitorInterface;

namespace VaultExplorer.Common.Services
{
    /// <summary>
    /// The vault explorer's timings, reported to the host's analytics monitor under the explorer's
    /// scope; nothing is reported without a monitor or while it is disabled.
    /// </summary>
    public static class AnalyticsMonitorService
    {
        private const string Scope = "VaultExplorer";

        private static IAnalyticsMonitor Monitor => GlobalVars.ClientApi?.GetAnalyticsMonitor();

        public static void TrackFeatureValueAnalytic(string name, long value)
        {
            var monitor = Monitor;
            if (monitor?.GetEnabled() == true)
            {
                monitor.TrackFeatureValue(Scope, name, (int)value);
            }
        }
    }
}
