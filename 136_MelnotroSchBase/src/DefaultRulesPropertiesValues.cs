/*
 * Defaults for six schematic design rules. Each rule has an integer kind plus Name, Description
 * and Attributes strings that share a prefix. Description is readable text, while Attributes is a
 * pipe-separated list of KEY=VALUE pairs that always starts with NETSCOPE=AnyNet and
 * LAYERKIND=SameLayer. For the width, polygon, topology, via and differential pair rules, the
 * figures in Description repeat those in Attributes, so an edit to one needs the same edit in the
 * other.
 */
namespace Melnotro.Sch.Base;

public static class DefaultRulesPropertiesValues
{
    /// <summary>
    /// Rule kind ids, each tied to the rule constants with the same prefix below; the numbers are
    /// not contiguous and cannot be derived from their order.
    /// </summary>
    public const int MaxMinWidthRuleKind = 2;
    public const int PolygonConnectStyleRuleKind = 20;
    public const int RoutingLayersRuleKind = 9;
    public const int RoutingTopologyRuleKind = 7;
    public const int RoutingViaStyleRuleKind = 11;
    public const int DifferentialPairsRoutingRuleKind = 51;

    /// <summary>
    /// Every rule name starts with "Schematic ".
    /// </summary>
    public const string MaxMinWidthRuleName = "Schematic Width Constraint";
    public const string MaxMinWidthRuleDescription = "Width Constraint [Pref Width = 10mil    Min Width = 10mil    Max Width = 10mil]";
    /// <summary>
    /// Min, max and preferred width are all 10mil, so the width is fixed to a single value.
    /// </summary>
    public const string MaxMinWidthRuleAttributes = "NETSCOPE=AnyNet|LAYERKIND=SameLayer|MAXLIMIT=10mil|MINLIMIT=10mil|PREFEREDWIDTH=10mil";

    public const string PolygonConnectStyleRuleName = "Schematic Polygon Connect Style";
    public const string PolygonConnectStyleRuleDescription = "Polygon Connect Style [Style - Relief Connect    Width = 10mil    Angle = 90    # Entries = 4    Air Gap = 10mil    ]";
    /// <summary>
    /// Relief connect with 4 entries, 10mil conductor width and 10mil air gap; the angle value
    /// keeps its unit inside the value, as "90 Angle".
    /// </summary>
    public const string PolygonConnectStyleRuleAttributes = "NETSCOPE=AnyNet|LAYERKIND=SameLayer|CONNECTSTYLE=Relief|RELIEFCONDUCTORWIDTH=10mil|RELIEFENTRIES=4|POLYGONRELIEFANGLE=90 Angle|AIRGAPWIDTH=10mil";
    public const string RoutingLayersRuleName = "Schematic Routing Layers";
    public const string RoutingLayersRuleDescription = "Routing Layers [TopLayer - Enabled BottomLayer - Enabled ]";
    /// <summary>
    /// Enables 32 layers, TOP, MID 1 to 30 and BOTTOM, each key ending in _V5 and containing
    /// spaces, although the Description names only the top and bottom layers.
    /// </summary>
    public const string RoutingLayersRuleAttributes = "NETSCOPE=AnyNet|LAYERKIND=SameLayer|TOP LAYER_V5=TRUE|MID LAYER 1_V5=TRUE|MID LAYER 2_V5=TRUE|MID LAYER 3_V5=TRUE|MID LAYER 4_V5=TRUE|MID LAYER 5_V5=TRUE|MID LAYER 6_V5=TRUE|MID LAYER 7_V5=TRUE|MID LAYER 8_V5=TRUE|MID LAYER 9_V5=TRUE|MID LAYER 10_V5=TRUE|MID LAYER 11_V5=TRUE|MID LAYER 12_V5=TRUE|MID LAYER 13_V5=TRUE|MID LAYER 14_V5=TRUE|MID LAYER 15_V5=TRUE|MID LAYER 16_V5=TRUE|MID LAYER 17_V5=TRUE|MID LAYER 18_V5=TRUE|MID LAYER 19_V5=TRUE|MID LAYER 20_V5=TRUE|MID LAYER 21_V5=TRUE|MID LAYER 22_V5=TRUE|MID LAYER 23_V5=TRUE|MID LAYER 24_V5=TRUE|MID LAYER 25_V5=TRUE|MID LAYER 26_V5=TRUE|MID LAYER 27_V5=TRUE|MID LAYER 28_V5=TRUE|MID LAYER 29_V5=TRUE|MID LAYER 30_V5=TRUE|BOTTOM LAYER_V5=TRUE";

    public const string RoutingTopologyRuleName = "Schematic Routing Topology";
    public const string RoutingTopologyRuleDescription = "Routing Topology [Topology - Shortest]";
    /// <summary>
    /// After the common scope keys, the only rule-specific pair is TOPOLOGY=Shortest.
    /// </summary>
    public const string RoutingTopologyRuleAttributes = "NETSCOPE=AnyNet|LAYERKIND=SameLayer|TOPOLOGY=Shortest";

    public const string RoutingViaStyleRuleName = "Schematic Routing Via Style";
    public const string RoutingViaStyleRuleDescription = "Routing Via Style [Pref Size = 50mil    Pref Hole Size = 28mil]";
    /// <summary>
    /// Hole 28mil and via 50mil, with min and max equal to the preferred value for both, so the via
    /// size is fixed.
    /// </summary>
    public const string RoutingViaStyleRuleAttributes = "NETSCOPE=AnyNet|LAYERKIND=SameLayer|HOLEWIDTH=28mil|WIDTH=50mil|VIASTYLE=Through Hole|MINHOLEWIDTH=28mil|MINWIDTH=50mil|MAXHOLEWIDTH=28mil|MAXWIDTH=50mil";

    public const string DifferentialPairsRoutingRuleName = "Schematic Differential Pairs Routing";
    /// <summary>
    /// Gap is 10mil and width 15mil, each given as pref, min and max.
    /// </summary>
    public const string DifferentialPairsRoutingRuleDescription =
                    "Differential Pairs Routing [Pref Gap = 10mil    Min Gap  = 10mil    Max Gap  = 10milPref Width = 15mil    Min Width  = 15mil    Max Width  = 15mil]";
    /// <summary>
    /// MAXLIMIT, MINLIMIT and MOSTFREQGAP carry the 10mil gap figures. These are followed by MIN,
    /// MAX and PREF width of 15mil for TOPLAYER, MIDLAYER1 to 30 and BOTTOMLAYER, which is 32
    /// layers times 3, or 96 width entries, and MAXUNCOUPLEDLENGTH 500mil comes last. Layer keys
    /// here have no spaces and no _V5 suffix, unlike the routing layers attributes.
    /// </summary>
    public const string DifferentialPairsRoutingRuleAttributes =
                    "NETSCOPE=AnyNet|LAYERKIND=SameLayer|MAXLIMIT=10mil|MINLIMIT=10mil|MOSTFREQGAP=10mil|TOPLAYER_MINWIDTH=15mil|TOPLAYER_MAXWIDTH=15mil|TOPLAYER_PREFWIDTH=15mil|MIDLAYER1_MINWIDTH=15mil|MIDLAYER1_MAXWIDTH=15mil|MIDLAYER1_PREFWIDTH=15mil|MIDLAYER2_MINWIDTH=15mil|MIDLAYER2_MAXWIDTH=15mil|MIDLAYER2_PREFWIDTH=15mil|MIDLAYER3_MINWIDTH=15mil|MIDLAYER3_MAXWIDTH=15mil|MIDLAYER3_PREFWIDTH=15mil|MIDLAYER4_MINWIDTH=15mil|MIDLAYER4_MAXWIDTH=15mil|MIDLAYER4_PREFWIDTH=15mil|MIDLAYER5_MINWIDTH=15mil|MIDLAYER5_MAXWIDTH=15mil|MIDLAYER5_PREFWIDTH=15mil|MIDLAYER6_MINWIDTH=15mil|MIDLAYER6_MAXWIDTH=15mil|MIDLAYER6_PREFWIDTH=15mil|MIDLAYER7_MINWIDTH=15mil|MIDLAYER7_MAXWIDTH=15mil|MIDLAYER7_PREFWIDTH=15mil|MIDLAYER8_MINWIDTH=15mil|MIDLAYER8_MAXWIDTH=15mil|MIDLAYER8_PREFWIDTH=15mil|MIDLAYER9_MINWIDTH=15mil|MIDLAYER9_MAXWIDTH=15mil|MIDLAYER9_PREFWIDTH=15mil|MIDLAYER10_MINWIDTH=15mil|MIDLAYER10_MAXWIDTH=15mil|MIDLAYER10_PREFWIDTH=15mil|MIDLAYER11_MINWIDTH=15mil|MIDLAYER11_MAXWIDTH=15mil|MIDLAYER11_PREFWIDTH=15mil|MIDLAYER12_MINWIDTH=15mil|MIDLAYER12_MAXWIDTH=15mil|MIDLAYER12_PREFWIDTH=15mil|MIDLAYER13_MINWIDTH=15mil|MIDLAYER13_MAXWIDTH=15mil|MIDLAYER13_PREFWIDTH=15mil|MIDLAYER14_MINWIDTH=15mil|MIDLAYER14_MAXWIDTH=15mil|MIDLAYER14_PREFWIDTH=15mil|MIDLAYER15_MINWIDTH=15mil|MIDLAYER15_MAXWIDTH=15mil|MIDLAYER15_PREFWIDTH=15mil|MIDLAYER16_MINWIDTH=15mil|MIDLAYER16_MAXWIDTH=15mil|MIDLAYER16_PREFWIDTH=15mil|MIDLAYER17_MINWIDTH=15mil|MIDLAYER17_MAXWIDTH=15mil|MIDLAYER17_PREFWIDTH=15mil|MIDLAYER18_MINWIDTH=15mil|MIDLAYER18_MAXWIDTH=15mil|MIDLAYER18_PREFWIDTH=15mil|MIDLAYER19_MINWIDTH=15mil|MIDLAYER19_MAXWIDTH=15mil|MIDLAYER19_PREFWIDTH=15mil|MIDLAYER20_MINWIDTH=15mil|MIDLAYER20_MAXWIDTH=15mil|MIDLAYER20_PREFWIDTH=15mil|MIDLAYER21_MINWIDTH=15mil|MIDLAYER21_MAXWIDTH=15mil|MIDLAYER21_PREFWIDTH=15mil|MIDLAYER22_MINWIDTH=15mil|MIDLAYER22_MAXWIDTH=15mil|MIDLAYER22_PREFWIDTH=15mil|MIDLAYER23_MINWIDTH=15mil|MIDLAYER23_MAXWIDTH=15mil|MIDLAYER23_PREFWIDTH=15mil|MIDLAYER24_MINWIDTH=15mil|MIDLAYER24_MAXWIDTH=15mil|MIDLAYER24_PREFWIDTH=15mil|MIDLAYER25_MINWIDTH=15mil|MIDLAYER25_MAXWIDTH=15mil|MIDLAYER25_PREFWIDTH=15mil|MIDLAYER26_MINWIDTH=15mil|MIDLAYER26_MAXWIDTH=15mil|MIDLAYER26_PREFWIDTH=15mil|MIDLAYER27_MINWIDTH=15mil|MIDLAYER27_MAXWIDTH=15mil|MIDLAYER27_PREFWIDTH=15mil|MIDLAYER28_MINWIDTH=15mil|MIDLAYER28_MAXWIDTH=15mil|MIDLAYER28_PREFWIDTH=15mil|MIDLAYER29_MINWIDTH=15mil|MIDLAYER29_MAXWIDTH=15mil|MIDLAYER29_PREFWIDTH=15mil|MIDLAYER30_MINWIDTH=15mil|MIDLAYER30_MAXWIDTH=15mil|MIDLAYER30_PREFWIDTH=15mil|BOTTOMLAYER_MINWIDTH=15mil|BOTTOMLAYER_MAXWIDTH=15mil|BOTTOMLAYER_PREFWIDTH=15mil|MAXUNCOUPLEDLENGTH=500mil";
}
