/*
 * Analytics sink: one-off feature events, start, stop and cancel marks for a feature, and named
 * integer or boolean values.
 */
namespace Melnotro.VariantManager.Contracts.Services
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
