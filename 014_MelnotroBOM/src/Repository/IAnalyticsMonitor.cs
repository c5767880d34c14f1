/*
 * Records usage under a settable scope: single feature events, the start, stop and cancel of a
 * feature, integer and boolean values, and a disposable for timing a feature.
 */
using System;

namespace Melnotro.BOM.Repository
{
    public interface IAnalyticsMonitor
    {
        string Scope { get; set; }
        
        void TrackFeature(string feature);

        void TrackFeatureStart(string feature);

        void TrackFeatureStop(string feature);

        void TrackFeatureCancel(string feature);

        void TrackValue(string name, int value);

        void TrackValueBoolean(string name, bool value);
        
        IDisposable TrackTiming(string feature);
    }
}
