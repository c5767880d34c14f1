#nullable enable

using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// Compares a plane connect style rule across three primitive groups: tracks or arcs, pads and
/// vias, each with style, expansion, conductor width, entries and air gap.
/// </summary>
internal class PcbRulePowerPlaneConnectStyleComparer<TObj> : PcbRuleComparer<TObj>
    where TObj : RT_PCB.IPCB_PowerPlaneConnectStyleRule
{
    public PcbRulePowerPlaneConnectStyleComparer(PcbComparer parent, IComparisonContext context)
        : base(parent, context)
    {
    }
    
    protected override string GetKind(TObj obj) => "RulePowerPlaneConnectStyle";
    
    /// <summary>
    /// True when the pad and via settings are shared for this comparison. With both sides absent it
    /// counts as shared; with one side absent the present side decides; with both present, both
    /// must share for the result to be true.
    /// </summary>
    private bool UseCommonPadViaParams(TObj? obj1, TObj? obj2)
    {
        if (obj1 == null && obj2 == null)
            return true;
        if (obj1 == null || obj2 == null)
            return (obj1 ?? obj2)!.GetState_SamePadAndViaParams();
        
        return obj1.GetState_SamePadAndViaParams() && obj2.GetState_SamePadAndViaParams();
    }
    
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // The track or arc settings double as the common pad and via settings, so they are linked
        // as changed only when the rules do not share one setting, and are always linked as
        // different.
        RegisterProperty(
            "PlaneConnectStyle",
            obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_TrackOrArc),
            converter: Parent.PlaneConnectStyleConverter,
            toString: obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_TrackOrArc).ToString(),
            changedLinkPredicate: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            differentLinkPredicate: obj => true);
        
        RegisterProperty(
            "ReliefExpansion",
            obj => obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_TrackOrArc),
            converter: Parent.SizeConverter, toString: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_TrackOrArc)),
            changedLinkPredicate: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            differentLinkPredicate: obj => true);

        RegisterProperty(
            "ReliefConductorWidth",
            obj => obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_TrackOrArc),
            converter: Parent.SizeConverter, toString: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_TrackOrArc)),
            changedLinkPredicate: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            differentLinkPredicate: obj => true);

        // Entries are a count rather than a coordinate, so no size converter or size string is
        // given.
        RegisterProperty(
            "ReliefEntries",
            obj => obj.GetState_ReliefEntriesByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_TrackOrArc),
            changedLinkPredicate: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            differentLinkPredicate: obj => true);

        RegisterProperty(
            "ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_TrackOrArc),
            converter: Parent.SizeConverter, toString: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_TrackOrArc)),
            changedLinkPredicate: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            differentLinkPredicate: obj => true);

        // Pad settings are linked as changed only when pad and via share one setting, the reverse
        // condition from the track or arc group above.
        RegisterProperty(
            "Pad.PlaneConnectStyle",
            obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Pad),
            converter: Parent.PlaneConnectStyleConverter,
            toString: obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Pad).ToString(),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));
        
        RegisterProperty(
            "Pad.ReliefExpansion",
            obj => obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Pad),
            converter: Parent.SizeConverter, toString: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Pad)),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty(
            "Pad.ReliefConductorWidth", 
            obj => obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Pad),
            converter: Parent.SizeConverter, toString: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Pad)),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        // A count, like the track or arc entries, so it uses default comparison and text.
        RegisterProperty(
            "Pad.ReliefEntries", 
            obj => obj.GetState_ReliefEntriesByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Pad),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty(
            "Pad.ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Pad),
            converter: Parent.SizeConverter, toString: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Pad)),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));
        
        // Via settings follow the same shared-setting link condition as the pad settings.
        RegisterProperty(
            "Via.PlaneConnectStyle",
            obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Via),
            converter: Parent.PlaneConnectStyleConverter,
            toString: obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Via).ToString(),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));
        
        RegisterProperty(
            "Via.ReliefExpansion",
            obj => obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Via),
            converter: Parent.SizeConverter, toString: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Via)),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty(
            "Via.ReliefConductorWidth", 
            obj => obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Via),
            converter: Parent.SizeConverter, toString: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Via)),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty(
            "Via.ReliefEntries", 
            obj => obj.GetState_ReliefEntriesByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Via),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty(
            "Via.ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Via),
            converter: Parent.SizeConverter, toString: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneConnectPrimitive_Via)),
            changedLinkPredicate: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));
    }
}
