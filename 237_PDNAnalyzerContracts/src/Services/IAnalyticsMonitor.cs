/*
 * A contract for reporting usage: one-off feature events, start, stop and cancel calls around a
 * feature, and named integer or boolean values.
 */
namespace PDNAnalyzer.Contracts.Services
{
    public interface IAnalyticsMonitor
    {
        void TrackFeature(string feature);

        void TrackFeatureStart(string feature);

        void TrackFeatureStop(string feature);

        void TrackFeatureCancel(string feature);

        void TrackValue(string name, int value);

        void TrackValueBoolean(string name, bool value);
    }
}
