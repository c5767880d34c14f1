/*
 * Builds placement feature names of the form Placement.ComponentsPanel.{server}.{source}.{mode}.
 * The two arrays are indexed by the enum's integer value, so their order must follow the enums,
 * and a value outside an array throws IndexOutOfRangeException.
 */
using RT_PerformanceAnalytics;
using SCHInterfaces;

//Melnotro.Sch.Layer2Base.Interactive.Utils.PerformanceAnalytics
namespace Melnotro.Sch.Layer2Base.Interactive.Utils;

using static TPlacementSource;
using static TPlacementMode;

public static class PerformanceAnalytics
{
    private static readonly string[] Sources =
    {
        nameof(undefined), nameof(schlib), nameof(intlib), nameof(dblib), nameof(afs),
    };

    private static readonly string[] Modes =
    {
        nameof(action), "drag/drop",
    };

    public static string BuildPlacementFeatureName(string server, TPlacementSource placementSource,
        TPlacementMode placementMode)
    {
        string? source = Sources[(int)placementSource];
        string? mode = Modes[(int)placementMode];

        return $"Placement.ComponentsPanel.{server}.{source}.{mode}";
    }
}
