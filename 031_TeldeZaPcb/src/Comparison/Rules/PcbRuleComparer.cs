/*
 * Compares PCB design rules from two boards. Every rule gets its shared properties compared: name,
 * kind, both scope expressions, net scope, layer kind, priority, enabled flag and comment.
 * Kind-specific comparison is handed to a table of specialised comparers keyed by rule kind, plus
 * a separate comparer for clearance matrix rules. Both are built only when RegisterProperties runs
 * on the exact type PcbRuleComparer<IPCB_Rule>, so that call must happen before Compare can
 * dispatch. A derived comparer's own table stays empty, so unless it overrides Compare it falls
 * back to the base comparison. GetWidthByLayerAsString and GetClearanceAsString let derived
 * comparers turn per-layer widths and pairwise object clearances into compact strings.
 */
using Basic;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Basic;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Contracts.Differences;
using TeldeZa.Helpers;


namespace TeldeZa.Pcb.Comparison.Rules
{

    /// <summary>
    /// Both the generic rule comparer and the base class of every kind-specific rule comparer,
    /// which inherit the shared rule properties by calling base.RegisterProperties.
    /// </summary>
    internal class PcbRuleComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : RT_PCB.IPCB_Rule
    {
        /// <summary>
        /// Set at the end of RegisterRuleComparers and null on any instance that never ran it,
        /// which makes Compare skip the matrix path there.
        /// </summary>
        private PcbRuleClearanceMatrixComparer<RT_PCB.IPCB_ClearanceMatrixConstraint> ruleClearanceMatrixcomparer;
        /// <summary>
        /// Filled once by RegisterRuleComparers; because Dictionary.Add throws on a repeated key,
        /// RegisterProperties can run only once on the generic instance.
        /// </summary>
        private Dictionary<RT_PCB.TRuleKind, IObjectComparer> availableComparers = new Dictionary<RT_PCB.TRuleKind, IObjectComparer>();

        public PcbRuleComparer(PcbComparer parent, IComparisonContext context)
            : base(parent, context)
        {
        }

        /// <summary>
        /// Every rule kind shares this one group label, so all rules are grouped together.
        /// </summary>
        protected override string GetGroup(TObj obj)
        {
            return "Rules";
        }

        protected override string GetName(TObj obj)
        {
            return obj.GetState_Name();
        }

        /// <summary>
        /// Rules opt out of net-and-layer comparison; what a rule applies to is captured by the
        /// Scope1Expression and Scope2Expression properties instead.
        /// </summary>
        protected override bool CompareNetAndLayer
        {
            get { return false; }
        }

        protected override string GetDisplayText(TObj obj)
        {
            return "Rule \"" + obj.GetState_Name() + "\"";
        }

        /// <summary>
        /// Reads from the second rule when present, otherwise the first, so a rule that exists on
        /// only one side still gets metadata; returns null when the parent has rule metadata turned
        /// off or both rules are null.
        /// </summary>
        protected override string GetMetadata(TObj obj1, TObj obj2)
        {
            if (!Parent.AddRuleMetadata)
                return null;

            RT_PCB.IPCB_Rule obj = (RT_PCB.IPCB_Rule)obj2;
            if (obj == null)
                obj = (RT_PCB.IPCB_Rule)obj1;
            if (obj == null)
                return null;

            var metadata = new PcbRuleMetadata()
            {
                Comment = obj.GetState_Comment(),
                Scope1Expression = obj.GetState_Scope1Expression(),
                Scope2Expression = obj.GetState_Scope2Expression(),
                Priority = obj.Priority(),
                IsEnabled = obj.GetState_DRCEnabled()
            };
            // The metadata travels as a JSON string with Newtonsoft's default settings.
            return Newtonsoft.Json.JsonConvert.SerializeObject(metadata);
        }

        /// <summary>
        /// True only when both objects implement the clearance matrix interface and both report
        /// being a matrix; for a non-matrix or null object the null-conditional gives a null bool?,
        /// which counts as false, e.g. a matrix rule present only on one side is compared as a
        /// regular clearance rule.
        /// </summary>
        private bool IsMatrixRule(TObj obj1, TObj obj2)
        {
            bool? isMatrix1 = (obj1 as RT_PCB.IPCB_ClearanceMatrixConstraint)?.GetState_IsMatrix();
            bool? isMatrix2 = (obj2 as RT_PCB.IPCB_ClearanceMatrixConstraint)?.GetState_IsMatrix();
            return isMatrix1.HasValue && isMatrix1.Value && isMatrix2.HasValue && isMatrix2.Value;
        }

        /// <summary>
        /// The rule kind is read from the first rule, or the second when the first is null, so at
        /// least one of the two must be non-null.
        /// </summary>
        protected override ObjectDifference Compare(TObj obj1, TObj obj2)
        {
            RT_PCB.IPCB_Rule obj = (RT_PCB.IPCB_Rule)obj1;
            if (obj == null)
                obj = (RT_PCB.IPCB_Rule)obj2;
            // The null check on the matrix comparer comes first so that derived instances, which
            // never create it, go straight to the kind lookup.
            if (ruleClearanceMatrixcomparer != null && obj.GetState_RuleKind() == RT_PCB.TRuleKind.eRule_Clearance && obj is RT_PCB.IPCB_ClearanceMatrixConstraint && IsMatrixRule(obj1, obj2))
            {
                // See if the two clearance rules are matrix rules. If not, then fall back to regular clearance rule compare.
                return ruleClearanceMatrixcomparer.Compare(obj1 as RT_PCB.IPCB_ClearanceMatrixConstraint, obj2 as RT_PCB.IPCB_ClearanceMatrixConstraint);
            }
            else if (availableComparers.TryGetValue(obj.GetState_RuleKind(), out var comparer))
            {
                // The child's kind string does not depend on the object, e.g. the component
                // clearance comparer always returns "RuleComponentClearance", so null is passed.
                var kind = comparer.GetKind(null);
                // Ignoring a kind suppresses the difference entirely; this check applies only to
                // table lookups, not to the matrix path or the fallback below.
                if (Parent.IsObjectKindIgnored(kind))
                    return null;

                // The child compares the shared rule properties, which it registers through
                // base.RegisterProperties, together with its kind-specific ones.
                return comparer.Compare(obj1, obj2);
            }

            // Used for rule kinds with no table entry and for derived instances, whose table is
            // empty, so only the properties they registered are compared.
            return base.Compare(obj1, obj2);
        }

        /// <summary>
        /// Walks the board's signal layers and asks widthCallback for each layer's width. In user
        /// representation each entry is the layer name plus the size converter's text; otherwise it
        /// is the numeric layer ID plus DiffHelper's coordinate string. Equal widths collapse to
        /// one value: widths 10, 10, 10 give a single size, while 10, 12 give "A=…, B=…". Returns
        /// null for a null board or when there are no signal layers.
        /// </summary>
        protected string GetWidthByLayerAsString(RT_PCB.IPCB_Board board, Func<TV7_Layer, int> widthCallback, bool userRepresentation)
        {
            if (board == null)
                return null;

            List<string> widthsByLayer = new List<string>();
            List<int> widths = new List<int>();
            RT_PCB.IPCB_LayerObjectIterator iterator = board.SignalLayerIterator();
            while (iterator.Next())
            {
                RT_PCB.IPCB_LayerObject layer = iterator.LayerObject();
                int width = widthCallback(layer.V7_LayerID());
                widths.Add(width);
                if (userRepresentation)
                    widthsByLayer.Add(layer.GetState_LayerName() + "=" + Parent.SizeConverter.ToString(width, Context));
                else
                    widthsByLayer.Add($"{layer.V7_LayerID().ID}={DiffHelper.GetSizeStrFromCoord(width)}");
            }

            // No signal layers means nothing to report, and this return also keeps widths[0] below
            // from being read on an empty list.
            if (widthsByLayer.Count == 0)
                return null;

            // If all of the widths are the same, just return one width, instead of a list per layer.
            bool allTheSame = widths.All(w => w == widths[0]);
            // A single value is produced in the same representation the per-layer entries would
            // have used.
            if (allTheSame)
            {
                if (!userRepresentation)
                    return DiffHelper.GetSizeStrFromCoord(widths[0]);
                else
                    return Parent.SizeConverter.ToString(widths[0], Context);
            }

            return string.Join(", ", widthsByLayer);
        }

        /// <summary>
        /// Visits every unordered pair of clearance object IDs once, including an ID paired with
        /// itself, and lists only the pairs whose clearance differs from defaultClearance. With IDs
        /// A, B, C, the pairs AA, AB, AC, BB, BC and CC make six callback calls, n(n+1)/2 in
        /// general. Returns null when every pair matches the default.
        /// </summary>
        protected string GetClearanceAsString(int defaultClearance, Func<RT_PCB.TObjectClearanceId, RT_PCB.TObjectClearanceId, int> clearanceCallback, bool userRepresentation)
        {
            List<String> clearances = new List<string>();
            int[] objectIdArray = CommonHelper.GetEnumMembers<RT_PCB.TObjectClearanceId>().Select(m => (int)m).ToArray();
            for (int i = 0; i < objectIdArray.Length; ++i)
            {
                // Each value is narrowed to byte before being turned back into the enum, so the
                // round trip assumes every member value fits in a byte.
                RT_PCB.TObjectClearanceId x = (RT_PCB.TObjectClearanceId)(byte)objectIdArray[i];
                // Starting j at i skips mirrored pairs such as B-A, so the callback is taken as
                // symmetric.
                for (int j = i; j < objectIdArray.Length; ++j)
                {
                    RT_PCB.TObjectClearanceId y = (RT_PCB.TObjectClearanceId)(byte)objectIdArray[j];
                    int clearance = clearanceCallback(x, y);
                    // Only clearances that differ from the default are listed, which keeps the
                    // string short and stable when most pairs use the default.
                    if (clearance != defaultClearance)
                    {
                        if (userRepresentation)
                            clearances.Add($"{Parent.PcbObjectClearanceIdConverter.ToString(x, Context)}-{Parent.PcbObjectClearanceIdConverter.ToString(y, Context)}={Parent.SizeConverter.ToString(clearance, Context)}");
                        else
                            clearances.Add($"{x}-{y}={DiffHelper.GetSizeStrFromCoord(clearance)}");
                    }
                }
            }

            // An empty result becomes null rather than an empty string.
            if (!clearances.Any())
                return null;

            return string.Join(", ", clearances);
        }

        /// <summary>
        /// A duplicate rule kind makes Dictionary.Add throw, so each kind can be registered only
        /// once.
        /// </summary>
        private void AddRuleComparer(RT_PCB.TRuleKind ruleKind, IObjectComparer comparer)
        {
            availableComparers.Add(ruleKind, comparer);
        }

        /// <summary>
        /// Builds one comparer per rule kind, each sharing this comparer's Parent and Context, so
        /// ignored kinds, converters and size comparers are consistent across all rule kinds.
        /// </summary>
        private void RegisterRuleComparers()
        {
            AddRuleComparer(RT_PCB.TRuleKind.eRule_Clearance, new PcbRuleClearanceComparer<RT_PCB.IPCB_ClearanceConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_ComponentClearance, new PcbRuleComponentClearanceComparer<RT_PCB.IPCB_ComponentClearanceConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_PermittedLayers, new PcbRulePermitedLayersComparer<RT_PCB.IPCB_PermittedLayersRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_FanoutControl, new PcbRuleFanoutControlComparer<RT_PCB.IPCB_FanoutControlRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MaxMinWidth, new PcbRuleMaxMinWidthComparer<RT_PCB.IPCB_MaxMinWidthConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_DifferentialPairsRouting, new PcbRuleDiffPairsRoutingComparer<RT_PCB.IPCB_DifferentialPairsRoutingRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_ConfinementConstraint, new PcbRuleRoomDefinitionComparer<RT_PCB.IPCB_ConfinementConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_ParallelSegment, new PcbRuleParallelSegmentComparer<RT_PCB.IPCB_ParallelSegmentConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MaxMinLength, new PcbRuleMaxMinLengthComparer<RT_PCB.IPCB_MaxMinLengthConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MatchedLengths, new PcbRuleMatchednLengthComparer<RT_PCB.IPCB_MatchedNetLengthsConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_ShortCircuit, new PcbRuleShortCircuitComparer<RT_PCB.IPCB_ShortCircuitConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_ViasUnderSMD, new PcbRuleViasUnderSMDComparer<RT_PCB.IPCB_ViasUnderSMDConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MaximumViaCount, new PcbRuleMaximumViaCountComparer<RT_PCB.IPCB_MaximumViaCountRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SolderMaskExpansion, new PcbRuleSolderMaskExpansionComparer<RT_PCB.IPCB_SolderMaskExpansionRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_PowerPlaneConnectStyle, new PcbRulePowerPlaneConnectStyleComparer<RT_PCB.IPCB_PowerPlaneConnectStyleRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_PolygonConnectStyle, new PcbRulePolygonConnectStyleComparer<RT_PCB.IPCB_PolygonConnectStyleRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_BrokenNets, new PcbRuleBrokenNetComparer<RT_PCB.IPCB_BrokenNetRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_ReturnPath, new PcbRuleReturnPathComparer<RT_PCB.IPCB_ReturnPathRule>(Parent, Context));
            // Assembly and regular test point style use the same constraint interface but get
            // separate comparers, and so separate kind strings.
            AddRuleComparer(RT_PCB.TRuleKind.eRule_AssyTestPointStyle, new PcbRuleAssyTestPointStyleComparer<RT_PCB.IPCB_TestPointStyleRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_TestPointStyle, new PcbRuleTestPointStyleComparer<RT_PCB.IPCB_TestPointStyleRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_AssyTestPointUsage, new PcbRuleAssyTestPointUsageComparer<RT_PCB.IPCB_TestPointUsage>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_TestPointUsage, new PcbRuleTestPointUsageComparer<RT_PCB.IPCB_TestPointUsage>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MaxMinHeight, new PcbRuleMaxMinHeightComparer<RT_PCB.IPCB_MaxMinHeightConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_HoleToHoleClearance, new PcbRuleHoleToHoleClearanceComparer<RT_PCB.IPCB_HoleToHoleClearanceRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_NetAntennae, new PcbRuleNetAntennaeComparer<RT_PCB.IPCB_CheckNetAntennaeRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MaxMinHoleSize, new PcbRuleMaxMinHoleSizeComparer<RT_PCB.IPCB_MaxMinHoleSizeConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_RoutingTopology, new PcbRuleRoutingTopologyComparer<RT_PCB.IPCB_RoutingTopologyRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_RoutingPriority, new PcbRuleRoutingPriorityComparer<RT_PCB.IPCB_RoutingPriorityRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_RoutingLayers, new PcbRuleRoutingLayersComparer<RT_PCB.IPCB_RoutingLayersRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_RoutingCornerStyle, new PcbRuleRoutingCornerStyleComparer<RT_PCB.IPCB_RoutingCornerStyleRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MinimumAnnularRing, new PcbRuleMinimumAnnularRingComparer<RT_PCB.IPCB_MinimumAnnularRing>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_RoutingViaStyle, new PcbRuleRoutingViaStyleComparer<RT_PCB.IPCB_RoutingViaStyleRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_PasteMaskExpansion, new PcbRulePasteMaskExpansionComparer<RT_PCB.IPCB_PasteMaskExpansionRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_AcuteAngle, new PcbRuleAcuteAngleComparer<RT_PCB.IPCB_AcuteAngle>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_ModifiedPolygon, new PcbRuleUnpouredPolygonComparer<RT_PCB.IPCB_ModifiedPolygonRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_DaisyChainStubLength, new PcbRuleDaisyChainStubLengthComparer<RT_PCB.IPCB_DaisyChainStubLengthConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_PowerPlaneClearance, new PcbRulePowerPlaneClearanceComparer<RT_PCB.IPCB_PowerPlaneClearanceRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_Creepage, new PcbRuleCreepageComparer<RT_PCB.IPCB_CreepageRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SMDToCorner, new PcbRuleSmdToCornerComparer<RT_PCB.IPCB_SMDToCornerConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SMDToPlane, new PcbRuleSmdToPlaneComparer<RT_PCB.IPCB_SMDToPlaneConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SMDNeckDown, new PcbRuleSmdNeckDownComparer<RT_PCB.IPCB_SMDNeckDownConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SMDPADEntry, new PcbRuleSmdEntryComparer<RT_PCB.IPCB_SMDPADEntryConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_LayerPair, new PcbRuleLayerPairsComparer<RT_PCB.IPCB_LayerPairsRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MinimumSolderMaskSliver, new PcbRuleMinimumSolderMaskSliverComparer<RT_PCB.IPCB_MinimumSolderMaskSliverRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SilkToSolderMaskClearance, new PcbRuleSilkToSolderMaskClearanceComparer<RT_PCB.IPCB_SilkToSolderMaskClearanceRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SilkToSilkClearance, new PcbRuleSilkToSilkClearanceComparer<RT_PCB.IPCB_SilkToSilkClearanceRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_BoardOutlineClearance, new PcbRuleBoardOutlineClearanceComparer<RT_PCB.IPCB_BoardOutlineClearanceConstraint>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_BackDrilling, new PcbRuleBackDrillingComparer<RT_PCB.IPCB_BackDrillingRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SignalStimulus, new PcbRuleSignalStimulusComparer<RT_PCB.IPCB_SignalStimulus>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_Overshoot_FallingEdge, new PcbRuleOvershootFallingEdgeComparer<RT_PCB.IPCB_MaxOvershootFall>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_Overshoot_RisingEdge, new PcbRuleOvershootRisingEdgeComparer<RT_PCB.IPCB_MaxOvershootRise>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_Undershoot_FallingEdge, new PcbRuleUndershootFallingEdgeComparer<RT_PCB.IPCB_MaxUndershootFall>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_Undershoot_RisingEdge, new PcbRuleUndershootRisingEdgeComparer<RT_PCB.IPCB_MaxUndershootRise>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MaxMinImpedance, new PcbRuleMaxMinImpedanceComparer<RT_PCB.IPCB_RuleMaxMinImpedance>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SignalTopValue, new PcbRuleSignalTopValueComparer<RT_PCB.IPCB_RuleMinSignalTopValue>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SignalBaseValue, new PcbRuleSignalBaseValueComparer<RT_PCB.IPCB_RuleMaxSignalBaseValue>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_FlightTime_RisingEdge, new PcbRuleFlightTimeRisingEdgeComparer<RT_PCB.IPCB_RuleFlightTime_RisingEdge>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_FlightTime_FallingEdge, new PcbRuleFlightTimeFallingEdgeComparer<RT_PCB.IPCB_RuleFlightTime_FallingEdge>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MaxSlope_RisingEdge, new PcbRuleMaxSlopeRisingEdgeComparer<RT_PCB.IPCB_RuleMaxSlopeRisingEdge>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_MaxSlope_FallingEdge, new PcbRuleMaxSlopeFallingEdgeComparer<RT_PCB.IPCB_RuleMaxSlopeFallingEdge>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SupplyNets, new PcbRuleSupplyNetsComparer<RT_PCB.IPCB_RuleSupplyNets>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_UnconnectedPin, new PcbRuleUnconnectedPinComparer<RT_PCB.IPCB_UnConnectedPinRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_NetsToIgnore, new PcbRuleNetsToIgnoreComparer<RT_PCB.IPCB_NetsToIgnoreRule>(Parent, Context));
            // Although its type argument is IPCB_Rule, this comparer is a different runtime type
            // from PcbRuleComparer<IPCB_Rule>, so the exact-type check in RegisterProperties does
            // not make it build a comparer table of its own.
            AddRuleComparer(RT_PCB.TRuleKind.eRule_SilkToBoardRegion, new PcbRuleSilkToBoardRegionComparer<RT_PCB.IPCB_Rule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_ComponentRotations, new PcbRuleComponentOrientationsComparer<RT_PCB.IPCB_ComponentRotationsRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_RoutingNeckDown, new PcbRuleRoutingNeckDownComparer<RT_PCB.IPCB_RoutingNeckDownRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_Wirebonding, new PcbRuleWirebondComparer<RT_PCB.IPCB_WirebondRule>(Parent, Context));
            AddRuleComparer(RT_PCB.TRuleKind.eRule_ZAxisClearance, new PcbRuleZAxisClearanceComparer<RT_PCB.IPCB_ZAxisClearanceRule>(Parent, Context));

            // Register the properties of every rule comparer, otherwise all of the rules would be shown as one difference.
            foreach (var comparer in availableComparers.Values)
                comparer.RegisterProperties();

            // Created last and kept outside the table, so it is reached only through the matrix
            // check in Compare and never through a rule-kind lookup.
            ruleClearanceMatrixcomparer = new PcbRuleClearanceMatrixComparer<RT_PCB.IPCB_ClearanceMatrixConstraint>(Parent, Context);
        }

        /// <summary>
        /// Registers the shared rule properties after the base ones; derived comparers reach this
        /// through base.RegisterProperties and then add their own.
        /// </summary>
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty("Name", obj => obj.GetState_Name());
            // The converter gives the display text, while the metadata records the plain enum
            // name, which stays the same whatever the display text is.
            RegisterProperty("RuleKind", obj => obj.GetState_RuleKind(),
                converter: Parent.PcbRuleKindConverter,
                getPropertyMetadataFunc: obj => obj.GetState_RuleKind().ToString());
            RegisterProperty("Scope1Expression", obj => obj.GetState_Scope1Expression());
            RegisterProperty("Scope2Expression", obj => obj.GetState_Scope2Expression());
            // The net scope is registered the same way as the rule kind: converter text for
            // display and the enum name as metadata.
            RegisterProperty("NetScope", obj => obj.GetState_NetScope(),
                converter: Parent.PcbNetScopeConverter,
                getPropertyMetadataFunc: obj => obj.GetState_NetScope().ToString());
            RegisterProperty("RuleLayerKind", obj => obj.GetState_LayerKind(),
                converter: Parent.PcbRuleLayerKindConverter,
                getPropertyMetadataFunc: obj => obj.GetState_LayerKind().ToString());
            // Priority comes from a method call rather than a GetState_ accessor, unlike the other
            // shared properties.
            RegisterProperty("RulePriority", obj => obj.Priority());
            RegisterProperty("IsEnabled", obj => obj.GetState_DRCEnabled());
            RegisterProperty("Comment", obj => obj.GetState_Comment());

            // The rule comparers are only registered for the generic base rule type.
            if (GetType() == typeof(PcbRuleComparer<RT_PCB.IPCB_Rule>))
                RegisterRuleComparers();
        }
    }
}
