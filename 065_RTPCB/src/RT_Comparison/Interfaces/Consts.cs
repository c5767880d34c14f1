/*
 * Defines string constants naming geometry kinds, object groups and object kinds, including design
 * rule and dimension kinds, in one place. Every member is a const, so the compiler copies each
 * value into any assembly that references it. A changed value reaches other assemblies only after
 * they are rebuilt. Most values equal the identifier with its GeometryKind, ObjectGroupPcb,
 * ObjectKindPcb or ObjectKindPrj prefix removed, so GeometryKindRect holds "Rect". A few values
 * repeat across constants, so a string alone can't always show which constant it came from.
 */
using System.Collections.Generic;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Holds only const fields and no instance state. Members are read through the type name, as
    /// Consts.GeometryKindRect, because C# does not allow reaching a const through an instance.
    /// </summary>
    public  class Consts
    {
        /// <summary>
        /// Geometry kinds run from Segment to CurvedPolygon, and each value is the name without the
        /// GeometryKind prefix. Comparing with == or string.Equals is ordinal and case-sensitive,
        /// so "segment" would not match "Segment".
        /// </summary>
        public const string GeometryKindSegment = "Segment";
        public const string GeometryKindRect = "Rect";
        public const string GeometryKindRoundedRect = "RoundedRect";
        public const string GeometryKindCircle = "Circle";
        /// <summary>
        /// GeometryKindArc and ObjectKindPcbArc both hold "Arc". A switch over these strings can't
        /// list both as case labels, because C# rejects duplicate constant case labels.
        /// </summary>
        public const string GeometryKindArc = "Arc";
        public const string GeometryKindStack = "Stack";
        public const string GeometryKindContour = "Contour";
        public const string GeometryKindCurvedContour = "CurvedContour";
        public const string GeometryKindPolygon = "Polygon";
        public const string GeometryKindCurvedPolygon = "CurvedPolygon";

        /// <summary>
        /// Group names for rules, class members and dimensions. None of these three values equals
        /// any geometry or object kind value in this class, so a group name and a kind name can be
        /// told apart by string.
        /// </summary>
        public const string ObjectGroupPcbRules = "Rules";
        public const string ObjectGroupPcbClassMembers = "ClassMembers";
        public const string ObjectGroupPcbDimensions = "Dimensions";

        /// <summary>
        /// Object kinds begin here, and each value drops the ObjectKindPcb prefix:
        /// ObjectKindPcbTrack holds "Track".
        /// </summary>
        public const string ObjectKindPcbBoard = "Board";
        public const string ObjectKindPcbTrack = "Track";
        /// <summary>
        /// Holds the same value as GeometryKindArc. Code that receives "Arc" must tell from context
        /// whether it means the geometry kind or the object kind.
        /// </summary>
        public const string ObjectKindPcbArc = "Arc";
        public const string ObjectKindPcbFill = "Fill";
        public const string ObjectKindPcbPad = "Pad";
        public const string ObjectKindPcbVia = "Via";
        public const string ObjectKindPcbText = "Text";
        public const string ObjectKindPcbRectangle = "Rectangle";
        public const string ObjectKindPcbRegion = "Region";
        public const string ObjectKindPcbBoardRegion = "BoardRegion";
        public const string ObjectKindPcbPolygonPour = "PolygonPour";
        public const string ObjectKindPcbComponent = "Component";
        public const string ObjectKindPcbBoardShape = "BoardShape";
        public const string ObjectKindPcbDrillTable = "DrillTable";
        public const string ObjectKindPcbDrillTableColumn = "DrillTableColumn";
        public const string ObjectKindPcbLayerStackTable = "LayerStackTable";
        public const string ObjectKindPcbLayerStackTableColumn = "LayerStackTableColumn";
        public const string ObjectKindPcbSheet = "Sheet";
        public const string ObjectKindPcbLayer = "Layer";
        public const string ObjectKindPcbMechanicalLayer = "MechanicalLayer";
        public const string ObjectKindPcbMechanicalLayerPair = "MechanicalLayerPair";
        public const string ObjectKindPcbSubstack = "Substack";
        public const string ObjectKindPcbDrillLayerPair = "DrillLayerPair";
        public const string ObjectKindPcbViaSpan = "ViaSpan";
        public const string ObjectKindPcbNet = "Net";
        /// <summary>
        /// "xNet" begins with a lowercase x, while the XSignal value further down begins with an
        /// uppercase X. Ordinal comparison treats the two letters as different, so the exact casing
        /// must be kept.
        /// </summary>
        public const string ObjectKindPcbxNet = "xNet";
        public const string ObjectKindPcbxNetClass = "xNetClass";
        public const string ObjectKindPcbParameter = "Parameter";
        public const string ObjectKindPcbFromTo = "FromTo";
        public const string ObjectKindPcbDesignChannel = "DesignChannel";
        public const string ObjectKindPcbDifferentialPair = "DifferentialPair";
        public const string ObjectKindPcbSplitPlane = "SplitPlane";
        public const string ObjectKindPcbXSignal = "XSignal";
        public const string ObjectKindPcbObjectClass = "ObjectClass";
        public const string ObjectKindPcbSplitLine = "SplitLine";
        public const string ObjectKindPcbBendingLine = "BendingLine";
        public const string ObjectKindPcbAccordion = "Accordion";
        public const string ObjectKindPcbOLEMetadata = "OLEMetadata";
        /// <summary>
        /// The value "3DBody" uses an uppercase D where the identifier has 3d. Building the value
        /// from the constant's name would therefore give the wrong string here.
        /// </summary>
        public const string ObjectKindPcb3dBody = "3DBody";
        public const string ObjectKindPcbViaStitching = "ViaStitching";
        public const string ObjectKindPcbViaShielding = "ViaShielding";
        public const string ObjectKindPcbImpedanceProfile = "ImpedanceProfile";
        public const string ObjectKindPcbTraceImpedance = "TraceImpedance";
        public const string ObjectKindPcbEmbeddedBoard = "EmbeddedBoard";
        public const string ObjectKindPcbMeshPart = "MeshPart";
        /// <summary>
        /// Its value, "ECODifference", is not the identifier minus a prefix, unlike most constants
        /// here.
        /// </summary>
        public const string ObjectKindEcoDiff = "ECODifference";

        public const string ObjectKindPcbDesignView = "DesignView";
        public const string ObjectKindPcbUnion = "Union";

        /// <summary>
        /// Rule kinds run from here through RuleZAxisClearance, and each value begins with "Rule".
        /// The clearance matrix and wirebond rule constants further down also begin with it, and no
        /// other object kind here does. The group name "Rules" starts with the same four letters,
        /// so a prefix test on "Rule" would match that group too.
        /// </summary>
        public const string ObjectKindPcbRuleClearance = "RuleClearance";
        public const string ObjectKindPcbRuleParallelSegment = "RuleParallelSegment";
        public const string ObjectKindPcbRuleMaxMinWidth = "RuleMaxMinWidth";
        public const string ObjectKindPcbRuleMaxMinLength = "RuleMaxMinLength";
        public const string ObjectKindPcbRuleMatchedLengths = "RuleMatchedLengths";
        public const string ObjectKindPcbRuleDaisyChainStubLength = "RuleDaisyChainStubLength";
        public const string ObjectKindPcbRulePowerPlaneConnectStyle = "RulePowerPlaneConnectStyle";
        public const string ObjectKindPcbRuleRoutingTopology = "RuleRoutingTopology";
        public const string ObjectKindPcbRuleRoutingPriority = "RuleRoutingPriority";
        public const string ObjectKindPcbRuleRoutingLayers = "RuleRoutingLayers";
        public const string ObjectKindPcbRuleRoutingCornerStyle = "RuleRoutingCornerStyle";
        public const string ObjectKindPcbRuleRoutingViaStyle = "RuleRoutingViaStyle";
        public const string ObjectKindPcbRulePowerPlaneClearance = "RulePowerPlaneClearance";
        public const string ObjectKindPcbRuleSolderMaskExpansion = "RuleSolderMaskExpansion";
        public const string ObjectKindPcbRulePasteMaskExpansion = "RulePasteMaskExpansion";
        public const string ObjectKindPcbRuleShortCircuit = "RuleShortCircuit";
        public const string ObjectKindPcbRuleBrokenNets = "RuleBrokenNets";
        public const string ObjectKindPcbRuleViasUnderSMD = "RuleViasUnderSMD";
        public const string ObjectKindPcbRuleMaximumViaCount = "RuleMaximumViaCount";
        public const string ObjectKindPcbRuleMinimumAnnularRing = "RuleMinimumAnnularRing";
        public const string ObjectKindPcbRulePolygonConnectStyle = "RulePolygonConnectStyle";
        public const string ObjectKindPcbRuleAcuteAngle = "RuleAcuteAngle";
        public const string ObjectKindPcbRuleConfinementConstraint = "RuleConfinementConstraint";
        public const string ObjectKindPcbRuleSMDToCorner = "RuleSMDToCorner";
        public const string ObjectKindPcbRuleComponentClearance = "RuleComponentClearance";
        public const string ObjectKindPcbRuleComponentRotations = "RuleComponentRotations";
        public const string ObjectKindPcbRulePermittedLayers = "RulePermittedLayers";
        public const string ObjectKindPcbRuleNetsToIgnore = "RuleNetsToIgnore";
        public const string ObjectKindPcbRuleSignalStimulus = "RuleSignalStimulus";
        public const string ObjectKindPcbRuleOvershootFallingEdge = "RuleOvershootFallingEdge";
        public const string ObjectKindPcbRuleOvershootRisingEdge = "RuleOvershootRisingEdge";
        public const string ObjectKindPcbRuleUndershootFallingEdge = "RuleUndershootFallingEdge";
        public const string ObjectKindPcbRuleUndershootRisingEdge = "RuleUndershootRisingEdge";
        public const string ObjectKindPcbRuleMaxMinImpedance = "RuleMaxMinImpedance";
        public const string ObjectKindPcbRuleSignalTopValue = "RuleSignalTopValue";
        public const string ObjectKindPcbRuleSignalBaseValue = "RuleSignalBaseValue";
        public const string ObjectKindPcbRuleFlightTimeRisingEdge = "RuleFlightTimeRisingEdge";
        public const string ObjectKindPcbRuleFlightTimeFallingEdge = "RuleFlightTimeFallingEdge";
        public const string ObjectKindPcbRuleLayerStack = "RuleLayerStack";
        public const string ObjectKindPcbRuleMaxSlopeRisingEdge = "RuleMaxSlopeRisingEdge";
        public const string ObjectKindPcbRuleMaxSlopeFallingEdge = "RuleMaxSlopeFallingEdge";
        public const string ObjectKindPcbRuleSupplyNets = "RuleSupplyNets";
        public const string ObjectKindPcbRuleMaxMinHoleSize = "RuleMaxMinHoleSize";
        public const string ObjectKindPcbRuleTestPointStyle = "RuleTestPointStyle";
        public const string ObjectKindPcbRuleTestPointUsage = "RuleTestPointUsage";
        public const string ObjectKindPcbRuleUnconnectedPin = "RuleUnconnectedPin";
        public const string ObjectKindPcbRuleSMDToPlane = "RuleSMDToPlane";
        public const string ObjectKindPcbRuleSMDNeckDown = "RuleSMDNeckDown";
        public const string ObjectKindPcbRuleLayerPair = "RuleLayerPair";
        public const string ObjectKindPcbRuleFanoutControl = "RuleFanoutControl";
        public const string ObjectKindPcbRuleMaxMinHeight = "RuleMaxMinHeight";
        public const string ObjectKindPcbRuleDifferentialPairsRouting = "RuleDifferentialPairsRouting";
        public const string ObjectKindPcbRuleHoleToHoleClearance = "RuleHoleToHoleClearance";
        public const string ObjectKindPcbRuleMinimumSolderMaskSliver = "RuleMinimumSolderMaskSliver";
        public const string ObjectKindPcbRuleSilkToSolderMaskClearance = "RuleSilkToSolderMaskClearance";
        public const string ObjectKindPcbRuleSilkToSilkClearance = "RuleSilkToSilkClearance";
        public const string ObjectKindPcbRuleNetAntennae = "RuleNetAntennae";
        public const string ObjectKindPcbRuleAssyTestPointStyle = "RuleAssyTestPointStyle";
        public const string ObjectKindPcbRuleAssyTestPointUsage = "RuleAssyTestPointUsage";
        public const string ObjectKindPcbRuleSilkToBoardRegion = "RuleSilkToBoardRegion";
        public const string ObjectKindPcbRuleSMDPADEntry = "RuleSMDPADEntry";
        public const string ObjectKindPcbRuleModifiedPolygon = "RuleModifiedPolygon";
        public const string ObjectKindPcbRuleBoardOutlineClearance = "RuleBoardOutlineClearance";
        public const string ObjectKindPcbRuleBackDrilling = "RuleBackDrilling";
        public const string ObjectKindPcbRuleCreepage = "RuleCreepage";
        public const string ObjectKindPcbRuleReturnPath = "RuleReturnPath";
        public const string ObjectKindPcbRuleRoutingNeckDown = "RuleRoutingNeckDown";
        public const string ObjectKindPcbRuleZAxisClearance = "RuleZAxisClearance";

        /// <summary>
        /// Each of the ten dimension values, from AngularDimension to RadialDiameterDimension, ends
        /// in "Dimension". ConnectedObjects, which follows them, does not.
        /// </summary>
        public const string ObjectKindPcbAngularDimension = "AngularDimension";
        public const string ObjectKindPcbBaselineDimension = "BaselineDimension";
        public const string ObjectKindPcbRadialDimension = "RadialDimension";
        public const string ObjectKindPcbOrdinateDimension = "OrdinateDimension";
        public const string ObjectKindPcbLinearDimension = "LinearDimension";
        public const string ObjectKindPcbLeaderDimension = "LeaderDimension";
        public const string ObjectKindPcbStandardDimension = "StandardDimension";
        public const string ObjectKindPcbCenterDimension = "CenterDimension";
        public const string ObjectKindPcbLinearDiameterDimension = "LinearDiameterDimension";
        public const string ObjectKindPcbRadialDiameterDimension = "RadialDiameterDimension";
        public const string ObjectKindPcbConnectedObjects = "ConnectedObjects";

        /// <summary>
        /// "RuleClearanceMatrixItem" starts with the whole of "RuleClearanceMatrix", and both start
        /// with "RuleClearance", the value of ObjectKindPcbRuleClearance. A StartsWith or Contains
        /// test on a shorter value therefore also matches the longer ones.
        /// </summary>
        public const string ObjectKindPcbRuleClearanceMatrix = "RuleClearanceMatrix";
        public const string ObjectKindPcbRuleClearanceMatrixItem = "RuleClearanceMatrixItem";

        /// <summary>
        /// Of the three wirebond constants, only RuleWirebond's value carries the "Rule" prefix.
        /// "Wirebond" and "WirebondTemplate" sit among the plain object kind values.
        /// </summary>
        public const string ObjectKindPcbRuleWirebond = "RuleWirebond";
        public const string ObjectKindPcbWirebond = "Wirebond";
        public const string ObjectKindPcbWirebondTemplate = "WirebondTemplate";

        public const string ObjectKindPcbStackup = "Stackup";

        /// <summary>
        /// Uses the Prj prefix instead of Pcb but holds "Parameter", the same string as
        /// ObjectKindPcbParameter. The two can't be told apart by value.
        /// </summary>
        public const string ObjectKindPrjParameter = "Parameter";
    }
}
