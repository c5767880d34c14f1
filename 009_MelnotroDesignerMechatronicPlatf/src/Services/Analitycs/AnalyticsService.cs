/*
 * Forwards analytics to the DXP global analytics monitor, filing every event under the feature
 * group "MelmedexCollaboration" with the prefix cut off by GetShortName. Process timing pairs
 * TrackProcessStart with TrackProcessStop through a stopwatch map keyed by the full process name.
 * The context properties are only stored; nothing in this class reads them.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.ComponentModel.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Analitycs;

namespace Melnotro.Designer.Mechatronic.Platform.Services.Analitycs
{
    [Export(typeof(IAnalyticsService))]
    public class AnalyticsService : IAnalyticsService
    {
        /// <summary>
        /// A ConcurrentDictionary lets starts and stops arrive from different threads.
        /// </summary>
        private ConcurrentDictionary<string, Stopwatch> runningProcesses = new ConcurrentDictionary<string, Stopwatch>();

        public string ProductVersion { get; set; }
        public string MCADType { get; set; }
        public string MCADVersion { get; set; }
        public bool? IsOnPermServer { get; set; }
        public bool? IsMelnotroUser { get; set; }
        public string PdmName { get; set; }
        public string Organisation { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string UserEmail { get; set; }

        public bool IsEnabled => DXP.GlobalVars.AnalyticsMonitor.GetEnabled();
        public string InstallationID => "";

        private string GetShortName(string eventName)
        {
            // Strips the prefix wherever it occurs, so "MelmedexCollaboration.Push" becomes
            // "Push". A null name stays null.
            return eventName?.Replace("MelmedexCollaboration.", "");
        }

        public void TrackEvent(string eventId)
        {
            DXP.GlobalVars.AnalyticsMonitor.TrackFeature("MelmedexCollaboration", GetShortName(eventId));
        }

        public void TrackValue(string eventId, long value)
        {
            // The long is cast to int, so values outside the int range are not reported intact.
            DXP.GlobalVars.AnalyticsMonitor.TrackFeatureValue("MelmedexCollaboration", GetShortName(eventId), (int)value);
        }

        public void TrackProcessStart(string processName)
        {
            DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStart("MelmedexCollaboration", GetShortName(processName));
            // Starting a name that is already running replaces its stopwatch, so timing counts
            // from the latest start.
            runningProcesses[processName] = Stopwatch.StartNew();
        }

        public void TrackProcessStop(string processName)
        {
            // TryRemove means a stop with no matching start, or a second stop, reports nothing.
            if (runningProcesses.TryRemove(processName, out Stopwatch sw))
            {
                sw.Stop();
                DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStop("MelmedexCollaboration", GetShortName(processName));
                // Elapsed time goes out as its own value; for example, stopping
                // "MelmedexCollaboration.Push" after 1500 ms reports 1500 under "Push elapsed,
                // ms".
                DXP.GlobalVars.AnalyticsMonitor.TrackFeatureValue("MelmedexCollaboration", GetShortName(processName) + " elapsed, ms", (int)sw.ElapsedMilliseconds);
            }
        }
    }
}
