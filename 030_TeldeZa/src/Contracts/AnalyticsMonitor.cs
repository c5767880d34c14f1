/*
 * Passes feature-usage events on to the client's analytics monitor, but only while that monitor
 * reports itself enabled, and times start/stop pairs itself. Start stores the current time in a
 * concurrent dictionary under the key "scope.feature". Stop removes that entry and, if one was
 * found, also sends the elapsed milliseconds as an extra value. Cancel drops the entry without
 * logging anything. The monitor is looked up once, but its enabled state is checked again on every
 * call.
 */
using System;
using System.Collections.Concurrent;
using Melnotro.Dxp.Classes;

using AnalyticsMonitorInterface = RT_AnalyticsMonitorInterface;
using Melnotro.Dxp.Interfaces;

namespace TeldeZa.Contracts
{
    public static class AnalyticsMonitor
    {
        // We could implement analytics monitor data storage in the client (DXP) process
        // but then track items can be lost due to unexpected client termination.
        // So, we store data here and move it to client in an idle moment

        static ConcurrentDictionary<string, DateTime> runningProcesses = new();
        
        #region Setup

        /// <summary>
        /// Set once in the static constructor; it stays null if the client, its API or the monitor
        /// is missing, because every step of that chain uses ?.
        /// </summary>
        private static AnalyticsMonitorInterface.IAnalyticsMonitor analyticsMonitor;

        static AnalyticsMonitor()
        {
            analyticsMonitor = DXP.GlobalVars.Client?.GetClientAPI()?.GetAnalyticsMonitor();
        }

        private static AnalyticsMonitorInterface.IAnalyticsMonitor GetAnalyticsMonitor()
        {
            // Comparing with true makes a null monitor and a disabled one both return null, so
            // each caller's ?. turns the call into a no-op.
            if (analyticsMonitor?.GetEnabled() != true)
            {
                return null;
            }
            return analyticsMonitor;
        }
        
        #endregion
        
        private static string GetProcessName(string scope, string feature)
        {
            // Builds the dictionary key, e.g. scope "Pcb" and feature "Route" give "Pcb.Route".
            return $"{scope}.{feature}";
        }
        
        #region Methods called by scripts

        public static void TrackFeature(string scope, string feature)
        {
            GetAnalyticsMonitor()?.TrackFeature(scope, feature);
        }
        
        public static void TrackFeatureStart(string scope, string feature)
        {
            // The time is recorded even while the monitor is disabled. A second Start for the same
            // key replaces the first, so the duration counts from the latest Start.
            runningProcesses[GetProcessName(scope, feature)] = DateTime.Now;    // Overwrite existing value
            
            GetAnalyticsMonitor()?.TrackFeatureStart(scope, feature);
        }
        
        public static void TrackFeatureStop(string scope, string feature, bool logDuration = true)
        {
            TimeSpan duration = TimeSpan.Zero;
            // TryRemove uses up the entry, so a repeated Stop finds nothing and the duration stays
            // zero.
            if (runningProcesses.TryRemove(GetProcessName(scope, feature), out DateTime startTime))
            {
                duration = DateTime.Now - startTime;
            }
            
            GetAnalyticsMonitor()?.TrackFeatureStop(scope, feature);
            
            // Measure and log elapsed time if TrackFeatureStart was called before
            if (logDuration && duration > TimeSpan.Zero)
            {
                GetAnalyticsMonitor()?.TrackFeatureValue(scope, $"{feature} elapsed, ms", (int)duration.TotalMilliseconds);
            }
        }
        
        public static void TrackFeatureCancel(string scope, string feature)
        {
            // Dropping the start time here means a later Stop for the same key reports no
            // duration.
            runningProcesses.TryRemove(GetProcessName(scope, feature), out _);
            
            GetAnalyticsMonitor()?.TrackFeatureCancel(scope, feature);
        }

        public static void TrackFeatureInt(string scope, string feature, int value)
        {
            GetAnalyticsMonitor()?.TrackFeatureValue(scope, feature, value);
        }

        public static void TrackFeatureBool(string scope, string feature, bool value)
        {
            GetAnalyticsMonitor()?.TrackFeatureBoolean(scope, feature, value);
        }

        #endregion
    }
}
