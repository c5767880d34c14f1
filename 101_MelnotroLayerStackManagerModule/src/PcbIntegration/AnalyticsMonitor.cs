namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    /// <summary>
    /// The layer stack manager's use counts, sent to the host's analytics monitor under the
    /// module's scope; nothing is sent when the host has no monitor.
    /// </summary>
    internal static class AnalyticsMonitor
    {
        private const string Scope = "LayerStackManager";

        private static RT_AnalyticsMonitorInterface.IAnalyticsMonitor Monitor =>
            DXP.GlobalVars.Client?.GetClientAPI()?.GetAnalyticsMonitor();

        public static void TrackFeature(string feature) => Monitor?.TrackFeature(Scope, feature);

        public static void TrackValue(string name, int value) => Monitor?.TrackFeatureValue(Scope, name, value);

        public static void TrackValueBoolean(string name, bool value) => Monitor?.TrackFeatureBoolean(Scope, name, value);
    }
}
