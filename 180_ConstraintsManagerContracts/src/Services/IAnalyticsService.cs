/*
 * Analytics contract with start, stop and flush, and feature tracking by scope and feature name
 * with optional int or bool values. Suppression is keyed by an arguments string: Suppress returns
 * an IDisposable and ClearSuppress takes the same string.
 */
using System;

namespace ConstraintsManager.Contracts.Services
{
    public interface IAnalyticsService
    {
        bool Start();
        void Stop();
        void Flush();

        bool IsEnable { get; }

        void TrackFeature(string scope, string feature);
        void TrackFeatureValue(string scope, string feature, int value);
        void TrackFeatureBoolean(string scope, string feature, bool value);

        IDisposable Suppress(string arguments);
        void ClearSuppress(string arguments);
    }
}
