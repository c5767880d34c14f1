/*
 * Defines fixed lookup tables of clearance object kinds shared by the partial mapper class: three
 * public hash sets of TObjectClearanceId values and two private arrays of ObjectClearanceType
 * values. The fields are static readonly, which fixes only the references; the HashSet contents
 * stay mutable and are shared by every user of the class.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping;

internal partial class PcbIntegrationMapper
{
    /// <summary>
    /// Source-side kinds: the board-outline clearance id plus four outline primitive kinds (arc,
    /// fill, line, region). None of those four primitive kinds appears in AvailableClearance.
    /// </summary>
    public static readonly HashSet<TObjectClearanceId> AvailableBoardOutlineClearanceFrom =
    [
        TObjectClearanceId.eObjectClearance_BoardOutlineClearance,
        TObjectClearanceId.eObjectClearance_OutlineArc,
        TObjectClearanceId.eObjectClearance_OutlineFill,
        TObjectClearanceId.eObjectClearance_OutlineLine,
        TObjectClearanceId.eObjectClearance_OutlineRegion
    ];

    /// <summary>
    /// Target-side kinds: exactly the ten ids of AvailableClearance minus
    /// eObjectClearance_BoardOutlineClearance, so this set never contains the board-outline id.
    /// </summary>
    public static readonly HashSet<TObjectClearanceId> AvailableBoardOutlineClearanceTo =
    [
        TObjectClearanceId.eObjectClearance_3DBodyClearance,
        TObjectClearanceId.eObjectClearance_AllObjects,
        TObjectClearanceId.eObjectClearance_Arc,
        TObjectClearanceId.eObjectClearance_AreaFillClearance,
        TObjectClearanceId.eObjectClearance_Coordinate,
        TObjectClearanceId.eObjectClearance_ElectricClearance,
        TObjectClearanceId.eObjectClearance_PadViaHolePair,
        TObjectClearanceId.eObjectClearance_Text,
        TObjectClearanceId.eObjectClearance_Track,
    ];


    /// <summary>
    /// Ten ids: the nine of AvailableBoardOutlineClearanceTo plus
    /// eObjectClearance_BoardOutlineClearance.
    /// </summary>
    public static readonly HashSet<TObjectClearanceId> AvailableClearance =
    [
        TObjectClearanceId.eObjectClearance_3DBodyClearance,
        TObjectClearanceId.eObjectClearance_AllObjects,
        TObjectClearanceId.eObjectClearance_Arc,
        TObjectClearanceId.eObjectClearance_AreaFillClearance,
        TObjectClearanceId.eObjectClearance_BoardOutlineClearance,
        TObjectClearanceId.eObjectClearance_Coordinate,
        TObjectClearanceId.eObjectClearance_ElectricClearance,
        TObjectClearanceId.eObjectClearance_PadViaHolePair,
        TObjectClearanceId.eObjectClearance_Text,
        TObjectClearanceId.eObjectClearance_Track
    ];

    private static readonly ObjectClearanceType[] AdvancedCopperParts =
    [
        ObjectClearanceType.Polygon,
        ObjectClearanceType.Region
    ];

    private static readonly ObjectClearanceType[] AdvancedTrackParts =
    [
        ObjectClearanceType.Arc,
        ObjectClearanceType.Track,
        ObjectClearanceType.AllPrimitives
    ];
}
