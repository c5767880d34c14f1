using System.Diagnostics;

namespace Melnotro.Edp.ComponentSearch.View.Utils.Analytics
{
    /// <summary>
    /// The time from the panel's loading start (the plug-in's) until its first search has ended,
    /// reported once to the host's analytics.
    /// </summary>
    public static class PanelStartupPerformanceTracker
    {
        private static readonly Stopwatch sinceStart = Stopwatch.StartNew();
        private static bool tracked;

        public static void TrackPanelLoadingStarted()
        {
            tracked = false;
            sinceStart.Restart();
        }

        public static void TrackPanelIsReadyToUse()
        {
            if (tracked)
            {
                return;
            }

            tracked = true;
            new PerformanceTracker("ComponentSearch", "PanelReadyToUse").Track(sinceStart.Elapsed);
        }
    }
}
