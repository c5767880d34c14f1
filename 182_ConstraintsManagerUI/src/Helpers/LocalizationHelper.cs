/*
 * Turns enum values from the contract data models (rule types, rule groups, scope types and object
 * clearance types) into display text read from the Resources class, and turns plane rotations into
 * degree counts. Each method is a standalone switch with no shared state, so calls can happen in
 * any order. Values without a case fall back to an Unknown resource for rule types, rule groups
 * and scope types, to an empty string for object clearance types, and to zero for rotations.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.Helpers
{
    /// <summary>
    /// Declared internal, so even the members marked public here are reachable only from inside
    /// this assembly.
    /// </summary>
    internal static class LocalizationHelper
    {
        /// <summary>
        /// Returns the display text for a rule type by reading one Resources property per case at
        /// call time. Any value with no case reaches the default and gets the same text as
        /// RuleType.Unknown, so a displayed Unknown cannot tell an unknown type from an unlisted
        /// one.
        /// </summary>
        internal static string GetLocalizedString(RuleType type)
        {
            switch (type)
            {
                case RuleType.Clearance:
                    return Resources.ViewModel_RuleType_Clearance;
                // Mapped explicitly even though the default branch returns the same resource, so
                // both paths give identical text.
                case RuleType.Unknown:
                    return Resources.ViewModel_RuleType_Unknown;
                case RuleType.ParallelSegment:
                    return Resources.ViewModel_RuleType_ParallelSegment;
                case RuleType.Width:
                    return Resources.ViewModel_RuleType_Width;
                case RuleType.Length:
                    return Resources.ViewModel_RuleType_Length;
                case RuleType.MatchedLengths:
                    return Resources.ViewModel_RuleType_MatchedLengths;
                case RuleType.StubLength:
                    return Resources.ViewModel_RuleType_StubLength;
                // The resource key drops the Style suffix of the enum member, so searching for the
                // member name alone will not find this key.
                case RuleType.PowerPlaneConnectStyle:
                    return Resources.ViewModel_RuleType_PowerPlaneConnect;
                case RuleType.RoutingTopology:
                    return Resources.ViewModel_RuleType_RoutingTopology;
                case RuleType.RoutingPriority:
                    return Resources.ViewModel_RuleType_RoutingPriority;
                case RuleType.RoutingLayers:
                    return Resources.ViewModel_RuleType_RoutingLayers;
                case RuleType.RoutingCorners:
                    return Resources.ViewModel_RuleType_RoutingCornerStyle;
                case RuleType.RoutingVias:
                    return Resources.ViewModel_RuleType_RoutingViaStyle;
                // PlaneClearance is shown with the ViewModel_RuleType_PowerPlaneClearance text;
                // the key and the member name differ.
                case RuleType.PlaneClearance:
                    return Resources.ViewModel_RuleType_PowerPlaneClearance;
                case RuleType.SolderMaskExpansion:
                    return Resources.ViewModel_RuleType_SolderMaskExpansion;
                case RuleType.PasteMaskExpansion:
                    return Resources.ViewModel_RuleType_PasteMaskExpansion;
                case RuleType.ShortCircuit:
                    return Resources.ViewModel_RuleType_ShortCircuit;
                case RuleType.UnRoutedNet:
                    return Resources.ViewModel_RuleType_UnRoutedNet;
                case RuleType.ViasUnderSMD:
                    return Resources.ViewModel_RuleType_ViasUnderSMD;
                case RuleType.MaximumViaCount:
                    return Resources.ViewModel_RuleType_MaximumViaCount;
                case RuleType.MinimumAnnularRing:
                    return Resources.ViewModel_RuleType_MinimumAnnularRing;
                case RuleType.PolygonConnectStyle:
                    return Resources.ViewModel_RuleType_PolygonConnectStyle;
                case RuleType.AcuteAngle:
                    return Resources.ViewModel_RuleType_AcuteAngle;
                // The resource key differs from the enum member name here, so when renaming either
                // side, follow this mapping rather than matching names.
                case RuleType.RoomDefinition:
                    return Resources.ViewModel_RuleType_ConfinementConstraint;
                case RuleType.SMDToCorner:
                    return Resources.ViewModel_RuleType_SMDToCorner;
                case RuleType.ComponentClearance:
                    return Resources.ViewModel_RuleType_ComponentClearance;
                // ComponentOrientations reads the ComponentRotations key; the two names do not
                // match.
                case RuleType.ComponentOrientations:
                    return Resources.ViewModel_RuleType_ComponentRotations;
                case RuleType.PermittedLayers:
                    return Resources.ViewModel_RuleType_PermittedLayers;
                case RuleType.NetsToIgnore:
                    return Resources.ViewModel_RuleType_NetsToIgnore;
                case RuleType.SignalStimulus:
                    return Resources.ViewModel_RuleType_SignalStimulus;
                // The overshoot and undershoot members each come in Rising and Falling forms, and
                // each form has its own resource key ending in RisingEdge or FallingEdge. A new
                // edge variant needs both a case and a key.
                case RuleType.OvershootFalling:
                    return Resources.ViewModel_RuleType_OvershootFallingEdge;
                case RuleType.OvershootRising:
                    return Resources.ViewModel_RuleType_OvershootRisingEdge;
                case RuleType.UndershootFalling:
                    return Resources.ViewModel_RuleType_UndershootFallingEdge;
                case RuleType.UndershootRising:
                    return Resources.ViewModel_RuleType_UndershootRisingEdge;
                case RuleType.MaxMinImpedance:
                    return Resources.ViewModel_RuleType_MaxMinImpedance;
                case RuleType.SignalTopValue:
                    return Resources.ViewModel_RuleType_SignalTopValue;
                case RuleType.SignalBaseValue:
                    return Resources.ViewModel_RuleType_SignalBaseValue;
                case RuleType.FlightTimeRising:
                    return Resources.ViewModel_RuleType_FlightTimeRisingEdge;
                case RuleType.FlightTimeFalling:
                    return Resources.ViewModel_RuleType_FlightTimeFallingEdge;
                case RuleType.LayerStack:
                    return Resources.ViewModel_RuleType_LayerStack;
                // The slope members map to keys with an added MaxSlope prefix and an Edge suffix.
                case RuleType.SlopeRising:
                    return Resources.ViewModel_RuleType_MaxSlopeRisingEdge;
                case RuleType.SlopeFalling:
                    return Resources.ViewModel_RuleType_MaxSlopeFallingEdge;
                case RuleType.SupplyNets:
                    return Resources.ViewModel_RuleType_SupplyNets;
                // HoleSize and Height further down read keys with a MaxMin prefix that the enum
                // members lack.
                case RuleType.HoleSize:
                    return Resources.ViewModel_RuleType_MaxMinHoleSize;
                // The fabrication and assembly test point members map to TestPointStyle and
                // TestPointUsage keys, the assembly ones with an Assy prefix.
                case RuleType.FabricationTestpoint:
                    return Resources.ViewModel_RuleType_TestPointStyle;
                case RuleType.FabricationTestPointUsage:
                    return Resources.ViewModel_RuleType_TestPointUsage;
                case RuleType.UnConnectedPin:
                    return Resources.ViewModel_RuleType_UnconnectedPin;
                case RuleType.SMDToPlane:
                    return Resources.ViewModel_RuleType_SMDToPlane;
                case RuleType.SMDNeckDown:
                    return Resources.ViewModel_RuleType_SMDNeckDown;
                case RuleType.LayerPairs:
                    return Resources.ViewModel_RuleType_LayerPair;
                case RuleType.FanoutControl:
                    return Resources.ViewModel_RuleType_FanoutControl;
                case RuleType.Height:
                    return Resources.ViewModel_RuleType_MaxMinHeight;
                case RuleType.RoutingNeckDown:
                    return Resources.ViewModel_RuleType_RoutingNeckDown;
                case RuleType.DiffPairsRouting:
                    return Resources.ViewModel_RuleType_DifferentialPairsRouting;
                case RuleType.HoleToHoleClearance:
                    return Resources.ViewModel_RuleType_HoleToHoleClearance;
                case RuleType.MinimumSolderMaskSliver:
                    return Resources.ViewModel_RuleType_MinimumSolderMaskSliver;
                case RuleType.SilkToSolderMaskClearance:
                    return Resources.ViewModel_RuleType_SilkToSolderMaskClearance;
                case RuleType.SilkToSilkClearance:
                    return Resources.ViewModel_RuleType_SilkToSilkClearance;
                case RuleType.NetAntennae:
                    return Resources.ViewModel_RuleType_NetAntennae;
                case RuleType.AssemblyTestPoint:
                    return Resources.ViewModel_RuleType_AssyTestPointStyle;
                case RuleType.AssemblyTestPointUsage:
                    return Resources.ViewModel_RuleType_AssyTestPointUsage;
                case RuleType.SilkToBoardRegion:
                    return Resources.ViewModel_RuleType_SilkToBoardRegion;
                // SMDEntry reads the SMDPADEntry key, and UnpouredPolygon two lines below reads
                // ModifiedPolygon; neither key matches its member name.
                case RuleType.SMDEntry:
                    return Resources.ViewModel_RuleType_SMDPADEntry;
                case RuleType.UnpouredPolygon:
                    return Resources.ViewModel_RuleType_ModifiedPolygon;
                case RuleType.BoardOutlineClearance:
                    return Resources.ViewModel_RuleType_BoardOutlineClearance;
                case RuleType.BackDrilling:
                    return Resources.ViewModel_RuleType_BackDrilling;
                case RuleType.Creepage:
                    return Resources.ViewModel_RuleType_Creepage;
                case RuleType.ReturnPath:
                    return Resources.ViewModel_RuleType_ReturnPath;
                case RuleType.SameNetClearance:
                    return Resources.ViewModel_RuleType_SameNetClearance;
                case RuleType.Wirebond:
                    return Resources.ViewModel_RuleType_Wirebond;
                case RuleType.ZAxisClearance:
                    return Resources.ViewModel_RuleType_ZAxisClearance;
                // Catches every RuleType value not listed above, so no input throws or returns
                // null from this method.
                default:
                    return Resources.ViewModel_RuleType_Unknown;
            }
        }

        /// <summary>
        /// Returns the display text for a rule group. Unspecified shares its branch with the
        /// default, so it and any unlisted group both show the Unknown group text.
        /// </summary>
        internal static string GetLocalizedString(RuleGroup ruleGroup)
        {
            switch (ruleGroup)
            {
                case RuleGroup.Electrical:
                    return Resources.ViewModel_RuleGroup_Electrical;
                case RuleGroup.Routing:
                    return Resources.ViewModel_RuleGroup_Routing;
                case RuleGroup.SMT:
                    return Resources.ViewModel_RuleGroup_SMT;
                case RuleGroup.Mask:
                    return Resources.ViewModel_RuleGroup_Mask;
                case RuleGroup.Plane:
                    return Resources.ViewModel_RuleGroup_Plane;
                case RuleGroup.TestPoint:
                    return Resources.ViewModel_RuleGroup_TestPoint;
                case RuleGroup.Manufacturing:
                    return Resources.ViewModel_RuleGroup_Manufacturing;
                case RuleGroup.HighSpeed:
                    return Resources.ViewModel_RuleGroup_HighSpeed;
                case RuleGroup.Placement:
                    return Resources.ViewModel_RuleGroup_Placement;
                case RuleGroup.SignalIntegrity:
                    return Resources.ViewModel_RuleGroup_SignalIntegrity;
                case RuleGroup.Unspecified:
                default:
                    return Resources.ViewModel_RuleGroup_Unknown;
            }
        }

        /// <summary>
        /// Converts a plane rotation to whole degrees, for example Degrees90 gives 90 and
        /// Degrees180 gives 180. There is no case that yields a value outside 0, 45, 90 and 180.
        /// </summary>
        public static int GetNumericValue(PlaneRotation planeRotation)
        {
            switch (planeRotation)
            {
                // Unset and the default branch both give 0, so a caller receiving 0 cannot tell an
                // unset rotation from an unlisted one.
                case PlaneRotation.DegreesUnset:
                    return 0;
                case PlaneRotation.Degrees45:
                    return 45;
                case PlaneRotation.Degrees90:
                    return 90;
                case PlaneRotation.Degrees180:
                    return 180;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the display text for a scope type, falling back to the Unknown scope text for
        /// any value without a case. XNet reads a key spelled xNet, so the key's casing differs
        /// from the member's.
        /// </summary>
        public static string GetLocalizedString(ScopeType scopeType)
        {
            switch (scopeType)
            {
                case ScopeType.All:
                    return Resources.ViewModel_ScopeType_All;
                case ScopeType.Net:
                    return Resources.ViewModel_ScopeType_Net;
                case ScopeType.DiffPair:
                    return Resources.ViewModel_ScopeType_DiffPair;
                case ScopeType.XNet:
                    return Resources.ViewModel_ScopeType_xNet;
                case ScopeType.PinPair:
                    return Resources.ViewModel_ScopeType_PinPair;
                default:
                    return Resources.ViewModel_ScopeType_Unknown;
            }
        }

        /// <summary>
        /// Returns the display text for an object clearance type. Unlike the other lookups, this
        /// switch has no default branch: fifteen members are mapped, and any other value leaves the
        /// switch and reaches the final return.
        /// </summary>
        internal static string GetLocalizedString(ObjectClearanceType currentType)
        {
            switch (currentType)
            {
                case ObjectClearanceType.Arc:
                    return Resources.ViewModel_ObjectClearanceType_Arc;
                case ObjectClearanceType.Track:
                    return Resources.ViewModel_ObjectClearanceType_Track;
                case ObjectClearanceType.SMDPad:
                    return Resources.ViewModel_ObjectClearanceType_SMDPad;
                case ObjectClearanceType.THPad:
                    return Resources.ViewModel_ObjectClearanceType_THPad;
                case ObjectClearanceType.Via:
                    return Resources.ViewModel_ObjectClearanceType_Via;
                case ObjectClearanceType.Fill:
                    return Resources.ViewModel_ObjectClearanceType_Fill;
                case ObjectClearanceType.Poly:
                    return Resources.ViewModel_ObjectClearanceType_Poly;
                case ObjectClearanceType.Region:
                    return Resources.ViewModel_ObjectClearanceType_Region;
                case ObjectClearanceType.Text:
                    return Resources.ViewModel_ObjectClearanceType_Text;
                case ObjectClearanceType.Hole:
                    return Resources.ViewModel_ObjectClearanceType_Hole;
                case ObjectClearanceType.OutlineEdge:
                    return Resources.ViewModel_ObjectClearanceType_OutlineEdge;
                case ObjectClearanceType.CavityEdge:
                    return Resources.ViewModel_ObjectClearanceType_CavityEdge;
                case ObjectClearanceType.CutoutEdge:
                    return Resources.ViewModel_ObjectClearanceType_CutoutEdge;
                case ObjectClearanceType.SplitBarrier:
                    return Resources.ViewModel_ObjectClearanceType_SplitBarrier;
                case ObjectClearanceType.SplitContinuation:
                    return Resources.ViewModel_ObjectClearanceType_SplitContinuation;
            }

            // Unlisted object clearance types get an empty string here rather than an Unknown
            // resource text.
            return string.Empty;
        }
    }
}
