/*
 * Turns a PCB design-rule kind into a readable label made of spaced words. Any kind the switch
 * does not list becomes "Unknown".
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts to restrictions kind to string.
/// </summary>
internal class PcbRuleKindConverter : PcbValueConverter<RT_PCB.TRuleKind>
{
    /// <summary>
    /// The context argument is not read here, so the label depends only on the rule kind, and two
    /// rules of the same kind always give equal strings. The base PcbValueConverter reaches this
    /// overload from its general ToString only after a type test shows the context is a PCB
    /// context. If that test fails, the base throws instead of calling here.
    /// </summary>
    public override string ToString(RT_PCB.TRuleKind value, IPcbComparisonContext context)
    {
        // Most labels drop the "eRule_" prefix from the member name, split the words at capital
        // letters and turn underscores into spaces. So eRule_DaisyChainStubLength gives "Daisy
        // Chain Stub Length" and eRule_Overshoot_FallingEdge gives "Overshoot Falling Edge". Runs
        // of capitals stay together, as in "Vias Under SMD" and "SMD PAD Entry". Some labels are
        // kept exactly as written: eRule_LayerStack gives "LayerStack", eRule_RoutingNeckDown
        // gives "Routing Neck-Down" and eRule_ZAxisClearance gives "Z-Axis Clearance". A value
        // outside the listed members, such as an integer cast to the enum, reaches the discard arm
        // and gives "Unknown".
        return value switch
        {
            RT_PCB.TRuleKind.eRule_Clearance => "Clearance",
            RT_PCB.TRuleKind.eRule_ParallelSegment => "Parallel Segment",
            RT_PCB.TRuleKind.eRule_MaxMinWidth => "Max Min Width",
            RT_PCB.TRuleKind.eRule_MaxMinLength => "Max Min Length",
            RT_PCB.TRuleKind.eRule_MatchedLengths => "Matched Lengths",
            RT_PCB.TRuleKind.eRule_DaisyChainStubLength => "Daisy Chain Stub Length",
            RT_PCB.TRuleKind.eRule_PowerPlaneConnectStyle => "Power Plane Connect Style",
            RT_PCB.TRuleKind.eRule_RoutingTopology => "Routing Topology",
            RT_PCB.TRuleKind.eRule_RoutingPriority => "Routing Priority",
            RT_PCB.TRuleKind.eRule_RoutingLayers => "Routing Layers",
            RT_PCB.TRuleKind.eRule_RoutingCornerStyle => "Routing Corner Style",
            RT_PCB.TRuleKind.eRule_RoutingViaStyle => "Routing Via Style",
            RT_PCB.TRuleKind.eRule_PowerPlaneClearance => "Power Plane Clearance",
            RT_PCB.TRuleKind.eRule_SolderMaskExpansion => "Solder Mask Expansion",
            RT_PCB.TRuleKind.eRule_PasteMaskExpansion => "Paste Mask Expansion",
            RT_PCB.TRuleKind.eRule_ShortCircuit => "Short Circuit",
            RT_PCB.TRuleKind.eRule_BrokenNets => "Broken Nets",
            RT_PCB.TRuleKind.eRule_ViasUnderSMD => "Vias Under SMD",
            RT_PCB.TRuleKind.eRule_MaximumViaCount => "Maximum Via Count",
            RT_PCB.TRuleKind.eRule_MinimumAnnularRing => "Minimum Annular Ring",
            RT_PCB.TRuleKind.eRule_PolygonConnectStyle => "Polygon Connect Style",
            RT_PCB.TRuleKind.eRule_AcuteAngle => "Acute Angle",
            RT_PCB.TRuleKind.eRule_ConfinementConstraint => "Confinement Constraint",
            RT_PCB.TRuleKind.eRule_SMDToCorner => "SMD To Corner",
            RT_PCB.TRuleKind.eRule_ComponentClearance => "Component Clearance",
            RT_PCB.TRuleKind.eRule_ComponentRotations => "Component Rotations",
            RT_PCB.TRuleKind.eRule_PermittedLayers => "Permitted Layers",
            RT_PCB.TRuleKind.eRule_NetsToIgnore => "Nets To Ignore",
            RT_PCB.TRuleKind.eRule_SignalStimulus => "Signal Stimulus",
            RT_PCB.TRuleKind.eRule_Overshoot_FallingEdge => "Overshoot Falling Edge",
            RT_PCB.TRuleKind.eRule_Overshoot_RisingEdge => "Overshoot Rising Edge",
            RT_PCB.TRuleKind.eRule_Undershoot_FallingEdge => "Undershoot Falling Edge",
            RT_PCB.TRuleKind.eRule_Undershoot_RisingEdge => "Undershoot Rising Edge",
            RT_PCB.TRuleKind.eRule_MaxMinImpedance => "Max Min Impedance",
            RT_PCB.TRuleKind.eRule_SignalTopValue => "Signal Top Value",
            RT_PCB.TRuleKind.eRule_SignalBaseValue => "Signal Base Value",
            RT_PCB.TRuleKind.eRule_FlightTime_RisingEdge => "Flight Time Rising Edge",
            RT_PCB.TRuleKind.eRule_FlightTime_FallingEdge => "Flight Time Falling Edge",
            RT_PCB.TRuleKind.eRule_LayerStack => "LayerStack",
            RT_PCB.TRuleKind.eRule_MaxSlope_RisingEdge => "Max Slope Rising Edge",
            RT_PCB.TRuleKind.eRule_MaxSlope_FallingEdge => "Max Slope Falling Edge",
            RT_PCB.TRuleKind.eRule_SupplyNets => "Supply Nets",
            RT_PCB.TRuleKind.eRule_MaxMinHoleSize => "Max Min Hole Size",
            RT_PCB.TRuleKind.eRule_TestPointStyle => "Test Point Style",
            RT_PCB.TRuleKind.eRule_TestPointUsage => "Test Point Usage",
            RT_PCB.TRuleKind.eRule_UnconnectedPin => "Unconnected Pin",
            RT_PCB.TRuleKind.eRule_SMDToPlane => "SMD To Plane",
            RT_PCB.TRuleKind.eRule_SMDNeckDown => "SMD Neck Down",
            RT_PCB.TRuleKind.eRule_LayerPair => "Layer Pair",
            RT_PCB.TRuleKind.eRule_FanoutControl => "Fanout Control",
            RT_PCB.TRuleKind.eRule_MaxMinHeight => "Max Min Height",
            RT_PCB.TRuleKind.eRule_DifferentialPairsRouting => "Differential Pairs Routing",
            RT_PCB.TRuleKind.eRule_HoleToHoleClearance => "Hole To Hole Clearance",
            RT_PCB.TRuleKind.eRule_MinimumSolderMaskSliver => "Minimum Solder Mask Sliver",
            RT_PCB.TRuleKind.eRule_SilkToSolderMaskClearance => "Silk To Solder Mask Clearance",
            RT_PCB.TRuleKind.eRule_SilkToSilkClearance => "Silk To Silk Clearance",
            RT_PCB.TRuleKind.eRule_NetAntennae => "Net Antennae",
            RT_PCB.TRuleKind.eRule_AssyTestPointStyle => "Assy Test Point Style",
            RT_PCB.TRuleKind.eRule_AssyTestPointUsage => "Assy Test Point Usage",
            RT_PCB.TRuleKind.eRule_SilkToBoardRegion => "Silk To Board Region",
            RT_PCB.TRuleKind.eRule_SMDPADEntry => "SMD PAD Entry",
            RT_PCB.TRuleKind.eRule_ModifiedPolygon => "Modified Polygon",
            RT_PCB.TRuleKind.eRule_BoardOutlineClearance => "Board Outline Clearance",
            RT_PCB.TRuleKind.eRule_BackDrilling => "Back Drilling",
            RT_PCB.TRuleKind.eRule_Creepage => "Creepage",
            RT_PCB.TRuleKind.eRule_ReturnPath => "Return Path",
            RT_PCB.TRuleKind.eRule_RoutingNeckDown => "Routing Neck-Down",
            RT_PCB.TRuleKind.eRule_ZAxisClearance => "Z-Axis Clearance",
            _ => "Unknown"
        };
    }
}
