/*
 * Builds managed rule objects from a rule kind and looks up rules stored on a board. The
 * one-argument CreateRule maps each supported TRuleKind to a new, empty instance of its rule
 * class. The five-argument overload builds on it and also sets the name, both scope expressions
 * and the net scope. EnumRules and GetBinaryRuleForPrimitive both read the board's SortedRules
 * entry for one kind by position and cast each entry to Rule, so they see rules in the order that
 * collection holds them.
 */
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using Basic;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Pcb.Tools.Common
{
    /// <summary>
    /// Every member is static and reads only its arguments and the board they lead to, so no call
    /// depends on an earlier one.
    /// </summary>
    public static class RuleUtils {

        /// <summary>
        /// Create managed rule from enumerated rule kind.
        /// </summary>
        /// <param name="ruleKind">Kind of rule to create.</param>
        /// <returns>Managed rule.</returns>
        public static Rule CreateRule(TRuleKind ruleKind) {
            // Each case returns a fresh instance, so two calls never share a rule object. A kind
            // without a case here falls to the default and throws instead of returning null.
            switch (ruleKind) {
                case TRuleKind.eRule_Clearance:
                    return new ClearanceConstraint();
                case TRuleKind.eRule_ParallelSegment:
                    return new ParallelSegmentConstraint();
                case TRuleKind.eRule_MaxMinWidth:
                    return new MaxMinWidthConstraint();
                case TRuleKind.eRule_MaxMinLength:
                    return new MaxMinLengthConstraint();
                case TRuleKind.eRule_MatchedLengths:
                    return new MatchedNetLengthsConstraint();
                case TRuleKind.eRule_DaisyChainStubLength:
                    return new DaisyChainStubLengthConstraint();
                case TRuleKind.eRule_PowerPlaneConnectStyle:
                    return new PowerPlaneConnectStyleRule();
                case TRuleKind.eRule_RoutingTopology:
                    return new RoutingTopologyRule();
                case TRuleKind.eRule_RoutingPriority:
                    return new RoutingPriorityRule();
                case TRuleKind.eRule_RoutingLayers:
                    return new RoutingLayersRule();
                case TRuleKind.eRule_RoutingCornerStyle:
                    return new RoutingCornerStyleRule();
                case TRuleKind.eRule_RoutingViaStyle:
                    return new RoutingViaStyleRule();
                case TRuleKind.eRule_PowerPlaneClearance:
                    return new PowerPlaneClearanceRule();
                case TRuleKind.eRule_SolderMaskExpansion:
                    return new SolderMaskExpansionRule();
                case TRuleKind.eRule_PasteMaskExpansion:
                    return new PasteMaskExpansionRule();
                case TRuleKind.eRule_ShortCircuit:
                    return new ShortCircuitConstraint();
                case TRuleKind.eRule_BrokenNet:
                    return new BrokenNetRule();
                case TRuleKind.eRule_ViasUnderSMD:
                    return new ViasUnderSMDConstraint();
                case TRuleKind.eRule_MaximumViaCount:
                    return new MaximumViaCountRule();
                case TRuleKind.eRule_MinimumAnnularRing:
                    return new MinimumAnnularRing();
                case TRuleKind.eRule_PolygonConnectStyle:
                    return new PolygonConnectStyleRule();
                case TRuleKind.eRule_AcuteAngle:
                    return new AcuteAngle();
                case TRuleKind.eRule_Confinement:
                    return new ConfinementConstraint();
                case TRuleKind.eRule_SMDToCorner:
                    return new SMDToCornerConstraint();
                case TRuleKind.eRule_ComponentClearance:
                    return new ComponentClearanceConstraint();
                case TRuleKind.eRule_ComponentRotations:
                    return new ComponentRotationsRule();
                case TRuleKind.eRule_PermittedLayers:
                    return new PermittedLayersRule();
                case TRuleKind.eRule_NetsToIgnore:
                    return new NetsToIgnoreRule();
                case TRuleKind.eRule_SignalStimulus:
                    return new SignalStimulus();
                case TRuleKind.eRule_MaxSlewRateFall:
                    return new MaxOvershootFall();
                case TRuleKind.eRule_MaxSlewRateRise:
                    return new MaxOvershootRise();
                case TRuleKind.eRule_MaxUndershootFall:
                    return new MaxUndershootFall();
                case TRuleKind.eRule_MaxUndershootRise:
                    return new MaxUndershootRise();
                case TRuleKind.eRule_MaxMinImpedance:
                    return new RuleMaxMinImpedance();
                case TRuleKind.eRule_SignalTopValue:
                    return new RuleMinSignalTopValue();
                case TRuleKind.eRule_SignalBaseValue:
                    return new RuleMaxSignalBaseValue();
                case TRuleKind.eRule_FlightTime_Rising_Edge:
                    return new RuleFlightTime_RisingEdge();
                case TRuleKind.eRule_FlightTime_Falling_Edge:
                    return new RuleFlightTime_FallingEdge();
                case TRuleKind.eRule_SlopeRisingEdge:
                    return new RuleMaxSlopeRisingEdge();
                case TRuleKind.eRule_SlopeFallingEdge:
                    return new RuleMaxSlopeFallingEdge();
                case TRuleKind.eRule_SupplyNets:
                    return new RuleSupplyNets();
                case TRuleKind.eRule_MaxMinHoleSize:
                    return new MaxMinHoleSizeConstraint();
                case TRuleKind.eRule_TestPointStyle:
                    return new TestPointStyleRule();
                case TRuleKind.eRule_TestPointUsage:
                    return new TestPointUsage();
                case TRuleKind.eRule_UnconnectedPin:
                    return new UnConnectedPinRule();
                case TRuleKind.eRule_PlaneToSMD:
                    return new SMDToPlaneConstraint();
                case TRuleKind.eRule_SMDNeckDownControl:
                    return new SMDNeckDownConstraint();
                case TRuleKind.eRule_LayerPairs:
                    return new LayerPairsRule();
                case TRuleKind.eRule_FanoutControl:
                    return new FanoutControlRule();
                case TRuleKind.eRule_MaxMinHeight:
                    return new MaxMinHeightConstraint();
                case TRuleKind.eRule_DifferentialPairsRouting:
                    return new DifferentialPairsRoutingRule();
                case TRuleKind.eRule_HoleToHoleClearance:
                    return new HoleToHoleClearanceConstraint();
                case TRuleKind.eRule_MinimumSolderMaskSliver:
                    return new MinimumSolderMaskSliverRule();
                case TRuleKind.eRule_SilkToSolderMaskClearance:
                    return new SilkToSolderMaskClearanceRule();
                case TRuleKind.eRule_SilkToSilkClearance:
                    return new SilkToSilkClearanceRule();
                case TRuleKind.eRule_NetAntennae:
                    return new CheckNetAntennaeRule();
                case TRuleKind.eRule_AssyTestpointStyle:
                    return new AssyTestPointStyleRule();
                case TRuleKind.eRule_AssyTestpointUsage:
                    return new AssyTestPointUsage();
                case TRuleKind.eRule_SilkToBoardRegionClearance:
                    return new SilkToBoardRegionClearanceRule();
                case TRuleKind.eRule_SMDPadEntry:
                    return new SMDPADEntryConstraint();
                case TRuleKind.eRule_ModifiedPolygon:
                    return new ModifiedPolygonRule();
                case TRuleKind.eRule_BoardOutlineClearance:
                    return new BoardOutlineClearanceConstraint();
                case TRuleKind.eRule_BackDrillingConstraint:
                    return new BackDrillingRule();
                case TRuleKind.eRule_Creepage:
                    return new CreepageRule();
                case TRuleKind.eRule_ReturnPath:
                    return new ReturnPathRule();
                case TRuleKind.eRule_RoutingNeckDown:
                    return new RoutingNeckDownRule();
                case TRuleKind.eRule_WirebondConstraint:
                    return new WirebondRule();
                case TRuleKind.eRule_ZAxisClearance:
                    return new ZAxisClearanceRule();
                default:
                    // The message embeds the enum value's name. Code that walks every TRuleKind
                    // value must handle this exception, since only the kinds listed above are
                    // supported.
                    throw new NotSupportedException($"Cannot create rule \"{ruleKind}\"");
            }
        }

        /// <summary>
        /// Create managed rule from enumerated rule kind.
        /// </summary>
        /// <param name="ruleKind">Kind of rule to create.</param>
        /// <param name="name">Rule name.</param>
        /// <param name="scope1Expression">First query expression.</param>
        /// <param name="scope2Expression">Second query expression.</param>
        /// <param name="netScope">Scope.</param>
        /// <returns>Managed rule.</returns>
        public static Rule CreateRule(TRuleKind ruleKind,
            string name, string scope1Expression, string scope2Expression,
            TNetScope netScope) {
            // The one-argument overload runs first, so an unsupported kind throws before any
            // property is assigned and no half-configured rule is ever returned.
            Rule rule = CreateRule(ruleKind);
            // The four values are copied onto the rule exactly as given, with no checks here; null
            // or empty expressions are stored unchanged.
            rule.Name = name;
            rule.Scope1Expression = scope1Expression;
            rule.Scope2Expression = scope2Expression;
            rule.NetScope = netScope;
            return rule;
        }

        /// <summary>
        /// Enumerate rules of certain kind.
        /// </summary>
        /// <param name="board">Board in which to look for rules.</param>
        /// <param name="ruleKind">Kind of rules to enumerate.</param>
        /// <returns>Enumerable of the rules.</returns>
        public static IEnumerable<Rule> EnumRules(this Board board, TRuleKind ruleKind) {
            // This is an iterator, so nothing runs until the caller starts enumerating. The count
            // is read once at that moment, so rules of this kind added during enumeration are not
            // yielded. As an extension method it is called as board.EnumRules(kind).
            int ruleCount = board.SortedRules[ruleKind].Count();
            for (int ruleIndex = 0; ruleIndex < ruleCount; ++ruleIndex) {
                // Each step indexes SortedRules[ruleKind] again instead of holding an enumerator
                // over it. The cast throws InvalidCastException if an entry is not a Rule.
                yield return (Rule)board.SortedRules[ruleKind][ruleIndex];
            }
        }

        /// <summary>
        /// Find binary rule of certain kind that matches the primitives.
        /// </summary>
        /// <param name="prim1">First primitive to test.</param>
        /// <param name="prim2">Second primitive to test.</param>
        /// <param name="ruleKind">Rule kind to search for.</param>
        /// <param name="ignoreSubscope">If true, ignore subscope in rule match.</param>
        /// <returns>First matching rule or null if none found.</returns>
        public static Rule GetBinaryRuleForPrimitive(Primitive prim1, Primitive prim2, TRuleKind ruleKind, bool ignoreSubscope = false) {
            // A null on either side leaves no pair to test, so the method returns null instead of
            // throwing.
            if (prim1 == null || prim2 == null) {
                return null;
            }

            int recurseCount = 0;
            int recurseLimit = 16;

            // The board is taken only from prim1, and prim2's owner board is never read. A missing
            // board, or either primitive having object ID eNoObject, gives null.
            Board board = (Board)prim1.OwnerBoard;
            if (board == null || prim1.ObjectID == TObjectId.eNoObject || prim2.ObjectID == TObjectId.eNoObject) {
                return null;
            }

            // Rules are tested in the order SortedRules holds them for this kind. The first one
            // that passes every test is returned, and later rules that would also match are never
            // checked.
            int ruleCount = board.SortedRules[ruleKind].Count();
            for (int ruleIndex = 0; ruleIndex < ruleCount; ++ruleIndex) {
                Rule rule = (Rule)board.SortedRules[ruleKind][ruleIndex];
                if (recurseCount < recurseLimit) {
                    ++recurseCount;
                    try {
                        // A rule with DRCEnabled false is skipped even if its scopes would match.
                        if (rule.DRCEnabled) {
                            // With ignoreSubscope true the subscope test is never called, so only
                            // the two scope tests decide the match.
                            if (ignoreSubscope || rule.SubscopeMatches(prim1, prim2)) {
                                // The scope test runs both ways, so argument order does not
                                // matter. Take a rule whose first scope takes tracks and whose
                                // second takes pads: calling with (pad, track) fails the first
                                // pairing but passes the swapped one, so the rule is returned.
                                if ((rule.Scope1Includes(prim1) && rule.Scope2Includes(prim2))
                                    || (rule.Scope1Includes(prim2) && rule.Scope2Includes(prim1))) {
                                    return rule;
                                }
                            }
                        }
                    } finally {
                        --recurseCount;
                    }
                }
            }

            // Reached when the kind has no rules, or when none of them is enabled and matches the
            // pair.
            return null;
        }

    }
}
