/*
 * Builds a dotted analytics feature name for component placement from the server, the placement
 * source and the placement mode.
 */
using RT_PerformanceAnalytics;

namespace Melnotro.Sch.Commands.Interactive.Utils
{
    public static class PerformanceAnalytics
    {
        public static string BuildPlacementFeatureName(string server, TPlacementSource placementSource, TPlacementMode placementMode)
        {
            // The enum values index the name arrays, and a value past their ends throws. Example:
            // source 2 and mode 1 with server "S" give
            // "Placement.ComponentsPanel.S.intlib.drag/drop".
            var source = Sources[(int) placementSource];
            var mode = Modes[(int) placementMode];
            return $"Placement.ComponentsPanel.{server}.{source}.{mode}";
        }

        private static readonly string[] Sources = {"undefined", "schlib", "intlib", "dblib", "afs"};
        private static readonly string[] Modes = {"action", "drag/drop"};
    }
}
