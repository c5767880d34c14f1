/*
 * Applies compared rule differences to the destination PCB board: it creates, removes or updates
 * rules and reports each outcome through LogWithCallback. Properties shared by all rules are
 * written in SetRuleProperties. Any other property goes to a per-kind applier, looked up in
 * ruleAppliers by the difference's object kind; the constructor fills that table. Add and update
 * both write through SetRuleProperties inside one BeginModify/EndModify bracket. For
 * clearance-matrix rules they then hand the child differences to the shared matrix applier, while
 * remove and update find existing rules only through rulesDict, keyed by handle.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using RT_PCB.Interfaces;
using System.Linq;
using System.Collections.Generic;
using TeldeZa.Helpers;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
    internal class RuleChangesApplier : BaseRuleChangesApplier
    {
        /// <summary>
        /// Maps a difference handle to its board rule; FindRuleByHandle gives null for an unknown
        /// handle, and remove and update report that case as TargetNotFound.
        /// </summary>
        private Dictionary<string, IPCB_Rule> rulesDict = new Dictionary<string, IPCB_Rule>();
        /// <summary>
        /// Keyed by the difference's object kind, not by applier class: both test-point style kinds
        /// and both test-point usage kinds get separate instances of the same applier type.
        /// </summary>
        private Dictionary<string, BaseRuleChangesApplier> ruleAppliers = new Dictionary<string, BaseRuleChangesApplier>();
        /// <summary>
        /// The same instance is also stored in ruleAppliers, so property delegation and child-item
        /// processing share one applier and its item applier.
        /// </summary>
        private RuleClearanceMatrixChangesApplier ruleClearanceMatrixApplier;

        public RuleChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
        {
            // Registration runs in the constructor, so IsSupportedObjectKind and SetRuleProperties
            // see the full table from the first call; Dictionary.Add throws on a repeated key, so
            // each kind may be registered only once.
            RegisterRuleAppliers();
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            // These four kinds are accepted without a registered applier; only the shared
            // properties in SetRuleProperties can be applied to them, and any other property is
            // logged as NotImplemented.
            if (objectKind == "RuleNetsToIgnore" ||
                objectKind == "RuleUnconnectedPin" ||
                objectKind == "RuleSilkToBoardRegion" ||
                objectKind == "RuleLayerStack")
                return true;

            // Asks each registered applier instead of matching keys, so the answer rests on each
            // applier's own IsSupportedObjectKind.
            foreach (var app in ruleAppliers)
            {
                if (app.Value.IsSupportedObjectKind(objectKind))
                    return true;
            }

            return false;
        }

        private void RegisterRuleAppliers()
        {
            ruleAppliers.Add("RuleClearance", new RuleClearanceChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleComponentClearance", new RuleComponentClearanceChangesApplier(Client, Logger));
            ruleAppliers.Add("RulePermittedLayers", new RulePermittedLayersChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleFanoutControl", new RuleFanoutControlChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMaxMinWidth", new RuleMaxMinWidthChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleDifferentialPairsRouting", new RuleDiffPairRoutingChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleConfinementConstraint", new RuleRoomDefinitionChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleParallelSegment", new RuleParallelSegmentChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMaxMinLength", new RuleMaxMinChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMatchedLengths", new RuleMatchedLengthChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleShortCircuit", new RuleShortCircuitChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleViasUnderSMD", new RuleViasUnderSMDChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMaximumViaCount", new RuleMaximumViaCountChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSolderMaskExpansion", new RuleSolderMaskExpansionChangesApplier(Client, Logger));
            ruleAppliers.Add("RulePowerPlaneConnectStyle", new RulePowerPlaneConnectStyleChangesApplier(Client, Logger));
            ruleAppliers.Add("RulePolygonConnectStyle", new RulePolygonConnectStyleChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleBrokenNets", new RuleBrokenNetChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleTestPointStyle", new RuleTestPointStyleChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleAssyTestPointStyle", new RuleTestPointStyleChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleReturnPath", new RuleReturnPathChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMaxMinHeight", new RuleMaxMinHeightChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleTestPointUsage", new RuleTestPointUsageChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleAssyTestPointUsage", new RuleTestPointUsageChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleHoleToHoleClearance", new RuleHoleToHoleClearanceChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleNetAntennae", new RuleNetAntennaeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMinimumAnnularRing", new RuleMinimumAnnularRingChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMaxMinHoleSize", new RuleMaxMinHoleSizeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleAcuteAngle", new RuleAcuteAngleChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleRoutingTopology", new RuleRoutingTopologyChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleRoutingPriority", new RuleRoutingPriorityChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleRoutingLayers", new RuleRoutingLayersChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleRoutingCornerStyle", new RuleRoutingCornerStyleChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleRoutingViaStyle", new RuleRoutingViaStyleChangesApplier(Client, Logger));
            ruleAppliers.Add("RulePasteMaskExpansion", new RulePasteMaskExpansionChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleModifiedPolygon", new RuleUnpouredPolygonChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleDaisyChainStubLength", new RuleDaisyChainStubLengthChangesApplier(Client, Logger));
            ruleAppliers.Add("RulePowerPlaneClearance", new RulePowerPlaneClearanceChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleCreepage", new RuleCreepageChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSMDToCorner", new RuleSmdToCornerChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSMDToPlane", new RuleSmdToPlaneChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSMDNeckDown", new RuleSmdNeckDownChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSMDPADEntry", new RuleSmdEntryChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleLayerPair", new RuleLayerPairsChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMinimumSolderMaskSliver", new RuleMinimumSolderMaskSliverChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSilkToSolderMaskClearance", new RuleSilkToSolderMaskChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSilkToSilkClearance", new RuleSilkToSilkClearanceChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleBoardOutlineClearance", new RuleBoardOutlineClearanceChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleBackDrilling", new RuleBackDrillingChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSignalStimulus", new RuleSignalStimulusChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleOvershootFallingEdge", new RuleOvershootFallingEdgeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleOvershootRisingEdge", new RuleOvershootRisingEdgeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleUndershootFallingEdge", new RuleUndershootFallingEdgeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleUndershootRisingEdge", new RuleUndershootRisingEdgeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMaxMinImpedance", new RuleMaxMinImpedanceChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSignalTopValue", new RuleSignalTopValueChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSignalBaseValue", new RuleSignalBaseValueChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleFlightTimeRisingEdge", new RuleFlightTimeRisingEdgeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleFlightTimeFallingEdge", new RuleFlightTimeFallingEdgeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMaxSlopeRisingEdge", new RuleMaxSlopeRisingEdgeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleMaxSlopeFallingEdge", new RuleMaxSlopeFallingEdgeChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleSupplyNets", new RuleSupplyNetsChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleComponentRotations", new RuleComponentOrientationsApplier(Client, Logger));
            ruleAppliers.Add("RuleRoutingNeckDown", new RuleRoutingNeckDownApplier(Client, Logger));
            ruleAppliers.Add("RuleWirebond", new RuleWirebondChangesApplier(Client, Logger));
            ruleAppliers.Add("RuleZAxisClearance", new RuleZAxisClearanceApplier(Client, Logger));

            // One instance goes into both the field and the table, so matrix scopes and matrix
            // child items are handled by the same object.
            ruleClearanceMatrixApplier = new RuleClearanceMatrixChangesApplier(Client, Logger);
            ruleAppliers.Add("RuleClearanceMatrix", ruleClearanceMatrixApplier);
        }

        private IPCB_Rule FindRuleByHandle(string handle)
        {
            return rulesDict.TryGetValue(handle, out var rule) ? rule : null;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Added objects carry full property values, so the list is built once and reused for
            // the RuleKind lookup and for setting properties.
            var propValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            var propRuleKind = DiffHelper.FindPropertyByName(propValues, PropertyNames.RuleKind);
            // CreateRule needs the rule kind, so a missing or unparsable RuleKind stops the add
            // before anything touches the board.
            if (propRuleKind == null || !GetEnumValue(propRuleKind, out RT_PCB.TRuleKind ruleKind))
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound.ToString(),
                    $"Cannot add \"{changes.GetDisplayText()}\" because property \"{PropertyNames.RuleKind}\" not found or invalid");

                return;
            }

            // The handle is stored on the new rule at the end, so it is checked before creation;
            // an empty handle leaves the board unchanged.
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, ErrorCodes.InvalidArgument.ToString(),
                    $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");

                return;
            }

            var rule = EdpHelper.CreateRule(Client, ruleKind);
            // The rule is on the board before its properties are set, which is why a failed
            // property pass has to remove it again below.
            DestinationBoard.AddPCBObject(rule as IPCB_Primitive);

            // Fails when properties exist but none was applied; for example, a difference whose
            // only property is RuleKind leaves the counter at 0, so the new rule is removed and
            // UnknownError is logged.
            if (!SetRuleProperties(changes, rule, propValues))
            {
                DestinationBoard.RemovePCBObject(rule as IPCB_Primitive);

                LogWithCallback(changes, false, ErrorCodes.UnknownError.ToString(),
                    $"Cannot add \"{changes.GetDisplayText()}\"");

                return;
            }

            // Matrix items are applied as children with this rule as their parent, so this runs
            // only after the rule exists and its properties are set.
            if (changes.GetObjectKind() == "RuleClearanceMatrix")
            {
                ruleClearanceMatrixApplier.ProcessChildrenItems(rule, changes);
            }

            // Done last, so a rule that failed above never receives the difference's handle.
            PcbHandles.SetHandle(rule as IPCB_Primitive, changes.GetHandle());
            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success.ToString(), $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Only rules present in rulesDict can be removed; any other handle ends as
            // TargetNotFound without touching the board.
            var rule = FindRuleByHandle(changes.GetHandle());
            if (rule == null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound.ToString(),
                    $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");

                return;
            }

            DestinationBoard.RemovePCBObject(rule as IPCB_Primitive);
            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success.ToString(), $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var rule = FindRuleByHandle(changes.GetHandle());
            if (rule == null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound.ToString(),
                    $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");

                return;
            }

            // Updates carry differences rather than full values; converting them lets the same
            // SetRuleProperties path as add write them.
            var propValues = DiffHelper.ConvertToPropertyValues(
                (DiffHelper.EnumeratePropertyDifferences(changes))).ToList();

            // The result is not checked here, so the update is reported as successful and
            // HasModifications is set even when no property applied; per-property failures are
            // logged inside.
            SetRuleProperties(changes, rule, propValues);

            if (changes.GetObjectKind() == "RuleClearanceMatrix")
            {
                ruleClearanceMatrixApplier.ProcessChildrenItems(rule, changes);
            }

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success.ToString(), $"\"{changes.GetDisplayText()}\" updated");
        }

        private bool SetRuleProperties(ICMP_ObjectDifference changes, IPCB_Rule rule, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty list counts as success and returns before BeginModify, so the rule is not
            // opened for modification at all.
            if (!propertyValues.Any())
                return true;

            // Looked up once per call; for a kind with no registered applier it stays null, and
            // every property the switch does not know is then logged as NotImplemented.
            ruleAppliers.TryGetValue(changes.GetObjectKind(), out var ruleApplier);

            // All setters run between BeginModify and the EndModify in finally, so the bracket
            // closes even if a setter throws.
            rule.BeginModify();
            try
            {
                // Counts only properties actually written; failed conversions, RuleKind and
                // unhandled names leave it unchanged.
                var setPropsCounter = 0;

                foreach (var propValue in propertyValues)
                {
                    switch (propValue.GetName())
                    {
                        case "Name":
                            rule.SetState_Name(propValue.GetValue());
                            setPropsCounter++;
                            break;

                        case "Scope1Expression":
                            rule.SetState_Scope1Expression(propValue.GetValue());
                            setPropsCounter++;
                            break;

                        case "Scope2Expression":
                            rule.SetState_Scope2Expression(propValue.GetValue());
                            setPropsCounter++;
                            break;

                        case "NetScope":
                            // A false return from SetEnumValue means the value was not applied, so
                            // the property is left out of the count.
                            if (!SetEnumValue<TNetScope>(changes, propValue, (value) => rule.SetState_NetScope(value)))
                                break;

                            setPropsCounter++;
                            break;

                        case "RuleLayerKind":
                            if (!SetEnumValue<TRuleLayerKind>(changes, propValue, (value) => rule.SetState_LayerKind(value)))
                                break;
                            setPropsCounter++;
                            break;

                        case "RulePriority":
                            // Priority is written through IPCB_Rule1 and narrowed to ushort, so
                            // the incoming value needs to lie between 0 and 65535.
                            if (!SetIntValue(changes, propValue, (value) => (rule as IPCB_Rule1).SetState_Priority((ushort)value)))
                                break;

                            setPropsCounter++;
                            break;

                        case "IsEnabled":
                            if (!SetBoolValue(changes, propValue, (value) => rule.SetState_DRCEnabled(value)))
                                break;

                            setPropsCounter++;
                            break;

                        case "Comment":
                            rule.SetState_Comment(propValue.GetValue());
                            setPropsCounter++;
                            break;

                        // RuleKind was already used to create the rule, so it is skipped and does
                        // not count as set.
                        case "RuleKind":
                            break;

                        default:

                            // Kind-specific properties go to the registered applier; a false
                            // return from it, like a null applier, ends in the NotImplemented log
                            // below.
                            if (ruleApplier != null && ruleApplier.SetRuleProperty(changes, rule, propValue))
                            {
                                setPropsCounter++;
                                break;
                            }

                            LogWithCallback(changes, false, ErrorCodes.NotImplemented.ToString(),
                                 $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");

                            break;
                    }
                }

                // True when at least one property was written; for example, three properties of
                // which only one applied still return true.
                return setPropsCounter > 0;
            }
            finally
            {
                rule.EndModify();
            }
        }
    }
}
