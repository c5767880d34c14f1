/*
 * Shared constants: fixed robot names, sizes for comment markers, parameter and custom-topology
 * key strings, tables that turn net topology, route priority and signal layer enums from
 * Rt_Schematic into text, and a list of harness object ids. Each member is either a compile-time
 * const or a static readonly value built once when the class is first used. Nothing here changes
 * at run time. The tables are read-only dictionaries, read through the IReadOnlyDictionary indexer
 * or TryGetValue.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rt_Schematic;

namespace SCHInterfaces
{
/// <summary>
/// Used only through its static members; the class holds no instance state.
/// </summary>
public class Consts
{
    // Robot Names
    public const string cLiveUpdateRobotName                = "LiveUpdate";
    /// <summary>
    /// These names, like every const here, are copied into each calling assembly at compile time,
    /// so changing one needs those assemblies rebuilt or they keep the old text.
    /// </summary>
    public const string cSystemRobotName                    = "SystemRobot";
    public const string cComponentImplementationRobotName   = "ComponentImplementationRobot";
    public const string cComponentViewNotifierRobotName     = "ViewNotifierMonitorRobot";
    public const string cUndoredoRobotName                  = "UndoRedoRobot";
    public const string cDynamicCompilationRobotName        = "DynamicCompilationRobot";
    public const string cAutojunctionRobotName              = "AutojunctionRobot";
    public const string cCommentThreadsRobotName            = "CommentThreadsRobot";
    public const string cCrossOverRobotName                 = "CrossOverRobot";
    public const string cUpdateSelectionCentrePointRobotName= "UpdateSelectionCentrePointRobot";

    // MISC
    public const int TOTALLY_TRANSPARENT = 255;
    /// <summary>
    /// Together with TOTALLY_TRANSPARENT above, this scale counts transparency upward: 0 is fully
    /// solid and 255 fully transparent, the opposite direction to an alpha channel.
    /// </summary>
    public const int TOTALLY_SOLID = 0;
    public const int cCommentMarkerAreaRectSize = 15;
    public const int cCommentMarkerRadius = 18;
    /// <summary>
    /// Export draws the marker at radius 10 instead of the on-screen 18, and the corona radius of
    /// 30 exceeds both.
    /// </summary>
    public const int cCommentMarkerRadiusForExport = 10;
    public const int cCommentMarkerCoronaRadius = 30;
    public const string cCrossReferenceParameterName = "CrossRef";
    public const string cColorParameterName = "Color";
    public const string cSecondaryColorParameterName = "Secondary Color";
    public const string cTertiaryColorParameterName = "Tertiary Color";
    public const string cBorderColorParameterName = "Border";
    public const string cIncludeCutParameterName = "Include Cut";
    /// <summary>
    /// This is also the value stored for eNetTopology_Custom in cNetTopologyStrings, so editing it
    /// renames that table entry as well.
    /// </summary>
    public const string cCustomNetTopologyString = "Custom";
    public const string cCustomNetTopologyComponentsString = "Components";
    public const string cCustomNetTopologySelectedPinPairsString = "SelectedPinPairs";
    public const string cCustomNetTopologyInClassesString = "InClasses";
    public const string cCustomNetTopologySourcePinPairString = "SOURCE_PIN_PAIR";

    /// <summary>
    /// Wraps a fresh Dictionary that nothing else references, so its contents cannot change after
    /// type initialization; a repeated key in the initializer would make Add throw and fail the
    /// whole class's static initialization.
    /// </summary>
    public static readonly IReadOnlyDictionary<TNetTopology, string> cNetTopologyStrings = new ReadOnlyDictionary<TNetTopology, string>(new Dictionary<TNetTopology, string>()
    {
        { TNetTopology.eNetTopologyXBias, "Horizontal" },
        { TNetTopology.eNetTopologyYBias, "Vertical" },
        { TNetTopology.eNetTopologyShortest, "Shortest" },
        { TNetTopology.eNetTopologyDaisyChain, "Daisy_Simple" },
        { TNetTopology.eNetTopologyMinDaisyChain, "Daisy_MidDriven" },
        { TNetTopology.eNetTopologyStartEndDaisy, "Daisy_Balanced" },
        { TNetTopology.eNetTopologyStartStarPoint, "Starburst" },
        { TNetTopology.eNetTopology_Custom, cCustomNetTopologyString }
    });

    /// <summary>
    /// Holds seven entries and no eNetTopology_Custom key, so indexing this table with Custom
    /// throws KeyNotFoundException where cNetTopologyStrings returns a value.
    /// </summary>
    public static readonly IReadOnlyDictionary<TNetTopology, string> cNetTopologyDescStrings = new ReadOnlyDictionary<TNetTopology, string>(new Dictionary<TNetTopology, string>()
    {
        { TNetTopology.eNetTopologyXBias, "Topology - Shortest" },
        { TNetTopology.eNetTopologyYBias, "Topology - Horizontal" },
        { TNetTopology.eNetTopologyShortest, "Topology - Vertical" },
        { TNetTopology.eNetTopologyDaisyChain, "Topology - Daisy-Simple" },
        { TNetTopology.eNetTopologyMinDaisyChain, "Topology - Daisy-MidDriven" },
        { TNetTopology.eNetTopologyStartEndDaisy, "Topology - Daisy-Balanced" },
        { TNetTopology.eNetTopologyStartStarPoint, "Topology - Starburst" }
    });

    /// <summary>
    /// Covers the five priorities from Highest to Lowest; any other enum value is absent and throws
    /// when used with the indexer.
    /// </summary>
    public static readonly IReadOnlyDictionary<TRoutePriority, string> cRoutePriorityStrings = new ReadOnlyDictionary<TRoutePriority, string>(new Dictionary<TRoutePriority, string>()
    {
        { TRoutePriority.eRoutePriorityHighest, "Highest" },
        { TRoutePriority.eRoutePriorityHigh, "High" },
        { TRoutePriority.eRoutePriorityMedium, "Medium" },
        { TRoutePriority.eRoutePriorityLow, "Low"},
        { TRoutePriority.eRoutePriorityLowest, "Lowest" }
    });

    /// <summary>
    /// Holds 22 entries; the four power layers share "No Layer_V5" with eNoSignalLayer, so going
    /// from text back to a layer cannot tell those five apart.
    /// </summary>
    public static readonly IReadOnlyDictionary<TSignalLayer, string> cSignalLayerStrings = new ReadOnlyDictionary<TSignalLayer, string>(new Dictionary<TSignalLayer, string>()
    {
        { TSignalLayer.eNoSignalLayer, "No Layer_V5" },
        { TSignalLayer.eTopSignalLayer, "Top Layer_V5" },
        { TSignalLayer.eMidSignalLayer1, "Mid Layer 1_V5" },
        { TSignalLayer.eMidSignalLayer2, "Mid Layer 2_V5" },
        { TSignalLayer.eMidSignalLayer3, "Mid Layer 3_V5" },
        { TSignalLayer.eMidSignalLayer4, "Mid Layer 4_V5" },
        { TSignalLayer.eMidSignalLayer5, "Mid Layer 5_V5" },
        { TSignalLayer.eMidSignalLayer6, "Mid Layer 6_V5" },
        { TSignalLayer.eMidSignalLayer7, "Mid Layer 7_V5" },
        { TSignalLayer.eMidSignalLayer8, "Mid Layer 8_V5" },
        { TSignalLayer.eMidSignalLayer9, "Mid Layer 9_V5" },
        { TSignalLayer.eMidSignalLayer10, "Mid Layer 10_V5" },
        { TSignalLayer.eMidSignalLayer11, "Mid Layer 11_V5" },
        { TSignalLayer.eMidSignalLayer12, "Mid Layer 12_V5" },
        { TSignalLayer.eMidSignalLayer13, "Mid Layer 13_V5" },
        { TSignalLayer.eMidSignalLayer14, "Mid Layer 14_V5" },
        { TSignalLayer.eBottomSignalLayer, "Bottom Layer_V5" },
        { TSignalLayer.eMultiSignalLayer, "Multi Layer_V5" },
        { TSignalLayer.ePowerLayer1, "No Layer_V5" },
        { TSignalLayer.ePowerLayer2, "No Layer_V5" },
        { TSignalLayer.ePowerLayer3, "No Layer_V5" },
        { TSignalLayer.ePowerLayer4, "No Layer_V5" }
    });

    /// <summary>
    /// readonly fixes only the array reference; its four element slots stay writable by any caller.
    /// </summary>
    public static readonly TObjectId[] cAlwaysOnTopObjectsIds = new TObjectId[]
    {
        TObjectId.eHarnessLayoutConnectionPoint,
        TObjectId.eHarnessSplice,
        TObjectId.eHarnessLayoutLabel,
        TObjectId.eHarnessCovering
    };
}
}
