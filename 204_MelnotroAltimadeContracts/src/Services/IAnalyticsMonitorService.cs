/*
 * Records feature usage events, start, stop and cancel markers for features, and named int or
 * boolean values.
 */
namespace Melnotro.Altimade.Contracts.Services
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
