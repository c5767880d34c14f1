// Stands in for the native host program's analytics monitor (RT_AnalyticsMonitorInterface.IAnalyticsMonitor):
// the host stand-in tracks no usage, so what a plug-in tracks goes nowhere.
using RT_AnalyticsMonitorInterface;

namespace Host
{
    public sealed class HostAnalyticsMonitor : IAnalyticsMonitor
    {
        public void TrackFeature(string argScope, string argFeature)
        {
        }

        public void TrackFeatureValue(string argScope, string argFeature, int argValue)
        {
        }

        public void TrackFeatureBoolean(string argScope, string argFeature, bool argValue)
        {
        }

        public void TrackFeatureStart(string argScope, string argFeature)
        {
        }

        public void TrackFeatureStop(string argScope, string argFeature)
        {
        }

        public void TrackFeatureCancel(string argScope, string argFeature)
        {
        }

        public bool GetEnabled() => false;
    }
}
