/*
 * Forwards feature-usage events and values to the host application's analytics monitor, and writes
 * each tracked event as a trace line in the "PDNA.Statistics" log. The monitor and the logger are
 * fetched once, in the static constructor, from the client API of GlobalVars.Client, and every
 * instance shares them. Each public method first checks that the monitor exists and reports itself
 * enabled, and returns otherwise. It then sends the event under the fixed scope and logs
 * "scope.name" with a suffix or a value. Start, Stop and Cancel are passed through independently,
 * so callers must pair them.
 */
using DXP;
using PDNAnalyzer.Contracts.Services;

namespace PDNAnalyzer.DxpIntegration
{
    internal sealed class AnalyticsMonitor : IAnalyticsMonitor
    {
        private static readonly RT_AnalyticsMonitorInterface.IAnalyticsMonitor Monitor;
        private static readonly RT_LoggerInterfaces.ILogger Logger;
        private static readonly string Scope;

        /// <summary>
        /// Runs once, before the type is first used; if the client API yields null for either
        /// service, the null-conditional calls below turn tracking or logging into no-ops.
        /// </summary>
        static AnalyticsMonitor()
        {
            Monitor = IClientAPI_InterfaceHelper.GetAnalyticsMonitor(IClientHelper.GetClientAPI(GlobalVars.Client));
            Logger = ILogManagerHelper.CreateLogger(IClientAPI_InterfaceHelper.GetLogManager(IClientHelper.GetClientAPI(GlobalVars.Client)), "PDNA.Statistics");
            Scope = "PDNAnalyzerKeysight";
        }

        public void TrackFeature(string feature)
        {
            // `is not true` treats both a null monitor and a false GetEnabled() as disabled, so no
            // trace line is written while tracking is off.
            if (Monitor?.GetEnabled() is not true)
            {
                return;
            }

            Monitor?.TrackFeature(Scope, feature); Logger?.Trace($"{Scope}.{feature}");
        }

        public void TrackFeatureStart(string feature)
        {
            if (Monitor?.GetEnabled() is not true)
            {
                return;
            }

            Monitor?.TrackFeatureStart(Scope, feature);
            Logger?.Trace($"{Scope}.{feature}.Start");
        }

        public void TrackFeatureStop(string feature)
        {
            if (Monitor?.GetEnabled() is not true)
            {
                return;
            }

            Monitor?.TrackFeatureStop(Scope, feature);
            Logger?.Trace($"{Scope}.{feature}.Stop");
        }

        public void TrackFeatureCancel(string feature)
        {
            if (Monitor?.GetEnabled() is not true)
            {
                return;
            }

            Monitor?.TrackFeatureCancel(Scope, feature);
            Logger?.Trace($"{Scope}.{feature}.Cancel");
        }

        public void TrackValue(string name, int value)
        {
            if (Monitor?.GetEnabled() is not true)
            {
                return;
            }

            Monitor?.TrackFeatureValue(Scope, name, value);
            // Example: name "Count" with value 3 logs "PDNAnalyzerKeysight.Count=3".
            Logger?.Trace($"{Scope}.{name}={value}");
        }

        public void TrackValueBoolean(string name, bool value)
        {
            if (Monitor?.GetEnabled() is not true)
            {
                return;
            }

            Monitor?.TrackFeatureBoolean(Scope, name, value);
            Logger?.Trace($"{Scope}.{name}={value}");
        }
    }
}
