/*
 * Compares power plane connect style rules. Each connection setting (connect style, relief
 * expansion, relief conductor width, relief entries and relief air gap) is registered three times:
 * once for the poly-or-copper type, once for pads and once for vias. For each pair of rules,
 * UseCommonPadViaParams decides which group is skipped in comparison. When it returns false the
 * poly-or-copper group is skipped, and when it returns true the pad and via groups are skipped.
 * This way one pair never has both the shared settings and the separate pad and via settings
 * compared. The base rule properties are registered before all of these.
 */
#nullable enable

using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules;

internal class PcbRulePowerPlaneConnectStyleComparer<TObj> : PcbRuleComparer<TObj>
    where TObj : RT_PCB.IPCB_PowerPlaneConnectStyleRule
{
    public PcbRulePowerPlaneConnectStyleComparer(PcbComparer parent, IComparisonContext context)
        : base(parent, context)
    {
    }
    
    protected override string GetKind(TObj obj) => "RulePowerPlaneConnectStyle";
    
    /// <summary>
    /// Returns whether the rules being compared use one setting for pads and vias. Either argument
    /// may be null when a rule exists on one side only.
    /// </summary>
    private bool UseCommonPadViaParams(TObj? obj1, TObj? obj2)
    {
        // With no rule on either side there is no flag to read, so the answer defaults to true.
        if (obj1 == null && obj2 == null)
            return true;
        // Exactly one argument is null here, so ?? picks the other rule, and its flag alone
        // decides. The ! only silences the nullable warning.
        if (obj1 == null || obj2 == null)
            return (obj1 ?? obj2)!.GetState_SamePadAndViaParams();
        
        // Both flags must be set. For example, true and false gives false, so a rule that stops
        // sharing pad and via settings has its separate pad and via values compared instead of its
        // poly-or-copper values.
        return obj1.GetState_SamePadAndViaParams() && obj2.GetState_SamePadAndViaParams();
    }
    
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // The poly or copper settings double as the common pad and via settings, so they are
        // compared only when both rules share one setting, and are always listed for an added rule.
        RegisterProperty(
            "PlaneConnectStyle",
            obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            converter: Parent.PlaneConnectStyleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);
        
        // The relief sizes read the poly-or-copper variant and pass through the parent's size
        // converter. Their metadata calls the same getter again and formats the coordinate with
        // DiffHelper.
        RegisterProperty(
            "ReliefExpansion",
            obj => obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper)),
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);

        RegisterProperty(
            "ReliefConductorWidth",
            obj => obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper)),
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);

        // Relief entries is the only setting in each group registered with no converter and no
        // metadata function, unlike the size-valued settings around it.
        RegisterProperty(
            "ReliefEntries",
            obj => obj.GetState_ReliefEntriesByType(RT_PCB.TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);

        RegisterProperty(
            "ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper),
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper)),
            getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonPadViaParams(obj1, obj2),
            getIgnoreInAddFunc: obj => false);

        // The pad group uses the predicate itself, not its negation, so for any pair it is the
        // exact opposite of the poly-or-copper group. For example, if both rules set the flag, the
        // predicate is true and the pad values are skipped. Unlike the group above, these
        // registrations give no add-ignore function.
        RegisterProperty(
            "Pad.PlaneConnectStyle",
            obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlanePad),
            converter: Parent.PlaneConnectStyleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlanePad).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));
        
        // The same pattern as the shared relief sizes, read with the pad primitive type instead.
        RegisterProperty(
            "Pad.ReliefExpansion",
            obj => obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlanePad),
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlanePad)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty(
            "Pad.ReliefConductorWidth", 
            obj => obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlanePad),
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlanePad)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        // The pad entries count, like the shared one, has no converter or metadata function.
        RegisterProperty(
            "Pad.ReliefEntries", 
            obj => obj.GetState_ReliefEntriesByType(RT_PCB.TPlaneConnectPrimitiveType.ePlanePad),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        RegisterProperty(
            "Pad.ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlanePad),
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlanePad)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));
        
        // The via group uses the same predicate as the pad group, so pad and via settings are
        // always compared or skipped together.
        RegisterProperty(
            "Via.PlaneConnectStyle",
            obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneVia),
            converter: Parent.PlaneConnectStyleConverter,
            getPropertyMetadataFunc: obj => obj.GetState_PlaneConnectStyleByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneVia).ToString(),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));
        
        RegisterProperty(
            "Via.ReliefExpansion",
            obj => obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneVia),
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefExpansionByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneVia)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        // The via conductor width is converted and formatted just like the pad and shared widths.
        RegisterProperty(
            "Via.ReliefConductorWidth", 
            obj => obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneVia),
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefConductorWidthByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneVia)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        // The via entries count is also registered without a converter.
        RegisterProperty(
            "Via.ReliefEntries", 
            obj => obj.GetState_ReliefEntriesByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneVia),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));

        // The last via setting closes the list; any new setting needs all three variants with
        // matching predicates to keep the groups exclusive.
        RegisterProperty(
            "Via.ReliefAirGap",
            obj => obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneVia),
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ReliefAirGapByType(RT_PCB.TPlaneConnectPrimitiveType.ePlaneVia)),
            getIgnoreInCompareFunc: (obj1, obj2) => UseCommonPadViaParams(obj1, obj2));
    }
}
