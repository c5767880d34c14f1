/*
 * Records single feature events, start, stop and cancel of a feature, and named integer or boolean
 * values for analytics.
 */
namespace Melnotro.Edp.Classes.Analytics
{
    public interface IAnalyticsMonitorService
    {
        void TrackFeature(string feature);
        void TrackFeatureStart(string feature);
        void TrackFeatureStop(string feature);
        void TrackFeatureCancel(string feature);
        void TrackValue(string name, int value);
        void TrackValueBoolean(string name, bool value);
    }
}
