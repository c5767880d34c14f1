using Melnotro.Dxp.Interfaces;
using RT_AnalyticsMonitorInterface;

namespace Melnotro.Dxp.Classes
{
    public static class Analytics
    {
        ///<summary>
        ///Returns the analytics scope of the current server connection, or an empty string when no server is connected.
        ///</summary>
        public static string GetServerScope()
        {
            // The scope name depends on two checks: connected to a server but not to a workspace
            // gives "EVS", connected to both gives "A365".
            if (DXP.Edms.IsConnectedToServer())
            {
                if (!DXP.Edms.IsConnectedToWorkspace())
                {
                    return "EVS";
                }
                else
                {
                    return "A365";
                }
            }
            else
            {
                return string.Empty;
            }
        }

        private static bool GetAnalyticsMonitor(out IAnalyticsMonitor monitor)
        {
            // Any missing link in the client chain yields null, and nothing is tracked.
            monitor = DXP.GlobalVars.Client?.GetClientAPI()?.GetAnalyticsMonitor();
            return monitor != null;
        }

        private static string GetFullScope(string argScope)
        {
            string fullScope = GetServerScope();
            // Without a server connection the caller's scope is used as is; otherwise the server
            // scope is prefixed, e.g. "EVS" + "Search" becomes "EVS.Search".
            return string.IsNullOrEmpty(fullScope) ? argScope : fullScope + "." + argScope;
        }

        public static void TrackServerScopeFeature(string argScope, string argFeature)
        {
            IAnalyticsMonitor monitor;
            // Nothing is sent when the monitor is missing or tracking is disabled.
            if (GetAnalyticsMonitor(out monitor) && monitor.GetEnabled())
            {
                monitor.TrackFeature(GetFullScope(argScope), argFeature);
            }
        }

        /// <summary>
        /// Tracks a feature named in full ("Scope.Feature..."): the text before the first dot is its scope.
        /// </summary>
        public static void TrackFeature(string argFullFeature)
        {
            IAnalyticsMonitor monitor;
            if (GetAnalyticsMonitor(out monitor) && monitor.GetEnabled())
            {
                var dot = argFullFeature.IndexOf('.');
                monitor.TrackFeature(dot < 0 ? string.Empty : argFullFeature.Substring(0, dot), argFullFeature.Substring(dot + 1));
            }
        }

        /// <summary>
        /// Tracks a failed feature under the server scope, with the exception's type appended to its name.
        /// </summary>
        public static void TrackFeatureException(string argScope, string argFeature, System.Exception exception)
        {
            TrackServerScopeFeature(argScope, argFeature + "." + exception?.GetType().Name);
        }

        public static void TrackServerScopeFeature(string argScope, string argFeature, int value)
        {
            IAnalyticsMonitor monitor;
            if (GetAnalyticsMonitor(out monitor) && monitor.GetEnabled())
            {
                // Sends a numeric value with the feature, under the same scope rules as the plain
                // overload.
                monitor.TrackFeatureValue(GetFullScope(argScope), argFeature, value);
            }
        }
    }
}
