using System.Diagnostics;

namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    /// <summary>
    /// The time from the panel's start until its first search has ended, reported once to the
    /// host's analytics.
    /// </summary>
    internal static class PanelStartupPerformanceTracker
    {
        private static readonly Stopwatch sinceStart = Stopwatch.StartNew();
        private static bool tracked;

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
