/*
 * Compares polygon connect style rules by registering one comparable property per rule setting
 * with the base rule comparer. The properties form two groups: a common group read with the
 * PolyOrCopper primitive type, and separate groups for through-hole pads, SMD pads and vias.
 * UseCommonPadViaParams decides which group takes part in comparison. When the rules use the same
 * pad and via parameters, the common group is compared and the per-primitive groups are ignored;
 * otherwise the reverse holds. Each property pairs a value getter with an optional converter and
 * an optional metadata string function.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Comparison.Rules;
using TeldeZa.Pcb.Converters;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// TObj is constrained to IPCB_PolygonConnectStyleRule so that every getter below can query connect
/// settings by primitive type; the primary constructor hands parent and context straight to the
/// base comparer.
/// </summary>
internal class PcbRulePolygonConnectStyleComparer<TObj>(PcbComparer parent, IComparisonContext context) : PcbRuleComparer<TObj>(parent, context)
    where TObj : IPCB_PolygonConnectStyleRule
{
    /// <summary>
    /// One converter instance per comparer is shared by all four connect style properties, and the
    /// angle converter below is shared by all four relief angle properties.
    /// </summary>
    protected PcbPlaneConnectStyleConverter PcbPlaneConnectStyleConverter { get; } = new();
    protected PcbPolygonReliefAngleConverter PcbPolygonReliefAngleConverter { get; } = new();

    /// <summary>
    /// Returns the same kind string for every rule object, since the kind does not depend on the
    /// rule's state.
    /// </summary>
    protected override string GetKind(TObj obj)
    {
        return "RulePolygonConnectStyle";
    }

    /// <summary>
    /// Returns true when both rules are null. When exactly one is null, the result is that rule's
    /// own flag, and (obj1 ?? obj2) cannot be null in that branch. When both exist, the result is
    /// true only if both flags are set: with obj1 true and obj2 false it returns false, so the
    /// common group is ignored and the per-primitive groups are compared.
    /// </summary>
    private bool UseCommonPadViaParams(TObj? obj1, TObj? obj2)
    {
        if (obj1 == null && obj2 == null)
            return true;

        if (obj1 == null || obj2 == null)
            return (obj1 ?? obj2).GetState_SamePadAndViaParams();

        return obj1.GetState_SamePadAndViaParams() && obj2.GetState_SamePadAndViaParams();
    }

    public override void RegisterProperties()
    {
        // Registers the base class properties before this rule's own properties.
        base.RegisterProperties();

        // Starts the common group. Its ignore predicate negates UseCommonPadViaParams, so these
        // values are compared only when shared pad and via parameters apply. The add predicate
        // returns false for every object, so these properties are never excluded by it.
        RegisterProperty("PolygonConnectStyle",
            obj => obj.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            converter: PcbPlaneConnectStyleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);

        // The relief angle is read for the same PolyOrCopper type and is turned into its displayed
        // form by the shared angle converter.
        RegisterProperty("ReliefAngle",
            obj => obj.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            converter: PcbPolygonReliefAngleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);

        // Width and air gap are coordinate values; the parent's SizeConverter converts them, and
        // DiffHelper.GetSizeStrFromCoord builds their metadata text from the same coordinate.
        RegisterProperty("ReliefConductorWidth",
            obj => obj.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper)),
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);

        // Relief entries pass null for both the converter and the metadata function.
        RegisterProperty("ReliefEntries",
            obj => obj.GetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            converter: null,
            getPropertyMetadataFunc: null,
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);

        // This is the last property of the common group, and it is the only group that supplies
        // getIgnoreInAddFunc.
        RegisterProperty("ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper)),
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);

        // Starts the through-hole pad group. Its ignore predicate is UseCommonPadViaParams without
        // negation, so these values are compared only when the rules keep separate pad and via
        // settings. No add predicate is passed, so the base default applies.
        RegisterProperty("THPad.PolygonConnectStyle",
            obj => obj.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyTHPad),
            converter: PcbPlaneConnectStyleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyTHPad).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("THPad.ReliefAngle",
            obj => obj.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyTHPad),
            converter: PcbPolygonReliefAngleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyTHPad).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("THPad.ReliefConductorWidth",
            obj => obj.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyTHPad),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyTHPad)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        // Entries are compared without conversion or metadata, the same as in the common group.
        RegisterProperty("THPad.ReliefEntries",
            obj => obj.GetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolyTHPad),
            converter: null,
            getPropertyMetadataFunc: null,
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("THPad.ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyTHPad),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyTHPad)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        // The SMD pad group repeats the through-hole pattern with the ePolySMDPad type and uses
        // the same ignore predicate.
        RegisterProperty("SMDPad.PolygonConnectStyle",
            obj => obj.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolySMDPad),
            converter: PcbPlaneConnectStyleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolySMDPad).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("SMDPad.ReliefAngle",
            obj => obj.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolySMDPad),
            converter: PcbPolygonReliefAngleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolySMDPad).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("SMDPad.ReliefConductorWidth",
            obj => obj.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolySMDPad),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolySMDPad)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("SMDPad.ReliefEntries",
            obj => obj.GetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolySMDPad),
            converter: null,
            getPropertyMetadataFunc: null,
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("SMDPad.ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolySMDPad),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolySMDPad)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        // The via group repeats the pattern with the ePolyVia type, so it is compared or ignored
        // together with both pad groups.
        RegisterProperty("Via.PolygonConnectStyle",
            obj => obj.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyVia),
            converter: PcbPlaneConnectStyleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyVia).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("Via.ReliefAngle",
            obj => obj.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyVia),
            converter: PcbPolygonReliefAngleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyVia).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("Via.ReliefConductorWidth",
            obj => obj.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyVia),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyVia)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty("Via.ReliefEntries",
            obj => obj.GetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolyVia),
            converter: null,
            getPropertyMetadataFunc: null,
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        // Completes the per-primitive groups: each of the three primitive types registers the same
        // five settings, and every name is prefixed with the group name.
        RegisterProperty("Via.ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyVia),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyVia)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));
    }
}
