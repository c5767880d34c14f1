/*
 * Forwards feature-usage tracking to the client's analytics monitor, always under the single scope
 * "MultiBoardAssembly". The static constructor fetches the monitor once, on the first use of any
 * member, so GlobalVars.Client must already be available by then. TrackTiming pairs a start with a
 * stop through a TryFinally. That lets a caller write using (AnalyticsMonitor.TrackTiming("X")) {
 * ... } to time a block.
 */
using System;
using DXP;
using RT_AnalyticsMonitorInterface;

namespace CSharpPlugin.Utils
{
    internal sealed class AnalyticsMonitor
    {
        private static readonly IAnalyticsMonitor Monitor;

        private static readonly string Scope;

        static AnalyticsMonitor()
        {
            Monitor = GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
            Scope = "MultiBoardAssembly";
        }

        public static void TrackFeature(string feature)
        {
            Monitor.TrackFeature(Scope, feature);
        }

        public static void TrackFeatureStart(string feature)
        {
            Monitor.TrackFeatureStart(Scope, feature);
        }

        public static void TrackFeatureStop(string feature)
        {
            Monitor.TrackFeatureStop(Scope, feature);
        }

        public static void TrackFeatureCancel(string feature)
        {
            Monitor.TrackFeatureCancel(Scope, feature);
        }

        public static void TrackValue(string name, int value)
        {
            Monitor.TrackFeatureValue(Scope, name, value);
        }

        public static void TrackValueBoolean(string name, bool value)
        {
            Monitor.TrackFeatureBoolean(Scope, name, value);
        }

        public static IDisposable TrackTiming(string feature)
        {
            // When tracking is disabled, a no-op disposable is returned, so neither start nor stop
            // is recorded and the caller's using block still works.
            if (!Monitor.GetEnabled())
            {
                return TryFinally.Nothing();
            }

            // The TryFinally constructor records the start immediately, and the stop is recorded
            // when the returned object is disposed.
            var result = new TryFinally(
                () => { Monitor.TrackFeatureStart(Scope, feature); },
                () => { Monitor.TrackFeatureStop(Scope, feature); });
            return result;
        }
    }
}
