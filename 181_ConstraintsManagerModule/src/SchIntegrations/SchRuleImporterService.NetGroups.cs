/*
 * Imports a schematic net group's rules into a constraints document and reconciles the group's
 * member scopes with the clearance rules already stored there. ImportNetGroupLayerRules turns each
 * layer rule read from the group into a (target scope, from-layer, ClearanceData) tuple, the same
 * shape that ValidateGroup and CheckGroupRuleCompatibility take as groupRules. ValidateGroup
 * detaches any member scope whose unpreserved clearance rules disagree with those tuples, then
 * writes back the remaining members. ImportNetGroupScopesAndOverrides prunes clearance entries and
 * dielectric rules among members, keeping the targets listed in the preserved-rules map. The
 * creepage and Z-axis importers add distance rules read from the group.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.ImportRules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DirectivesImporter;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Groups;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using ConstraintsManager.UI.Helpers;
using RT_ParameterList;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Comparers;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.SchIntegrations
{
    internal partial class SchRuleImporterService : BaseRuleImporterService, IRuleImporterService, IDirectivesImporterManager
    {
        #region Import Schematic Rules

        /// <summary>
        /// Keeps only the member scopes whose own clearance rules agree with the group's layer
        /// rules. The group scope list is rewritten through the repository even when nothing was
        /// removed.
        /// </summary>
        private void ValidateGroup(ConstraintsDocument constraintsDocument, NetGroupScopeData netGroupScopeData, Dictionary<IScopeData, List<IScopeData>> preservedRules, List<(IScopeData scope, ILayerData fromLayer, ClearanceData rule)> groupRules, IDXPMessagesManager msgManager)
        {
            // Set on any removal, not just the first, so the message view is shown once after the
            // loop.
            var isFirstRemoveOfGroup = false;
            var scopesToRemove = new List<IScopeData>();
            foreach (var scope in netGroupScopeData.Scopes)
            {
                // A scope with no preserved entry is treated as having an empty preserved list, so
                // all its clearance targets count as unpreserved.
                preservedRules.TryGetValue(scope, out var preservedRulesScopes);
                preservedRulesScopes ??= new List<IScopeData>();
                // Only scopes with at least one clearance target outside their preserved list are
                // checked; matching ignores scope identity, so a preserved copy of a scope still
                // counts.
                if (constraintsDocument.ClearanceConstraints.TryGetValue(scope, out var scopeClearanceRules) &&
                    scopeClearanceRules.ScopesToClearanceRulesMap.Keys.Except(preservedRulesScopes, ScopeDataEqualityComparer.InstanceIgnoreIdentity).Any())
                {
                    // A scope whose rules match the group's layer rules stays in the group with no
                    // message.
                    if (CheckGroupRuleCompatibility(groupRules, preservedRulesScopes, scopeClearanceRules))
                    {
                        continue;
                    }
                    isFirstRemoveOfGroup = true;
                    msgManager.AddMessage("[Scope removed from group]",
                        $"{scope.ScopeType} Class '{scope.Name}' no longer fit inside group {netGroupScopeData.Name}. Scope was detached from the group.",
                        "Constraint Manager", constraintsDocument.DocumentName, null, null, RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[TErrorLevel.eWarning]);
                    scopesToRemove.Add(scope);
                }
            }

            if (isFirstRemoveOfGroup)
            {
                DxpHelper.GetWorkspace().DM_ShowMessageView();
            }
            // Removal uses the default equality of the scope objects, so it relies on
            // scopesToRemove holding the same instances taken from Scopes.
            var toScopes = netGroupScopeData.Scopes.Except(scopesToRemove).ToArray();
            Repository.Groups.UpdateGroupScope(constraintsDocument, netGroupScopeData, netGroupScopeData.Name, toScopes, Repository);
        }

        /// <summary>
        /// Returns true only if, for every unpreserved target scope, the constraint holds exactly
        /// one layer rule per group rule for that target, with equal Minimum, IsAdvanced and
        /// per-object-type minimums. An empty map or one with only preserved targets yields true.
        /// </summary>
        private bool CheckGroupRuleCompatibility(List<(IScopeData scope, ILayerData fromLayer, ClearanceData rule)> groupRules, List<IScopeData> preservedRules, IClearanceConstraintData constraint)
        {
            var scopeComparer = ScopeDataEqualityComparer.InstanceIgnoreIdentity;
            foreach (var pair in constraint.ScopesToClearanceRulesMap)
            {
                var toScope = pair.Key;
                if (preservedRules.Contains(toScope, scopeComparer))
                {
                    continue;
                }

                var groupConstraintToScopesRules = pair.Value;
                // Group rules whose scope is a Net also apply when the target is the constraint's
                // own scope; that test compares references, not the identity-ignoring comparer.
                var groupRulesToCheck = groupRules.Where(r => scopeComparer.Equals(r.scope, toScope) || (r.scope.ScopeType == ScopeType.Net && toScope == constraint.Scope)).ToList();
                // Example: the constraint has rules on two layers for the target but the group
                // supplies one rule for it, so 2 != 1 and the scope is incompatible.
                if (groupConstraintToScopesRules.Count != groupRulesToCheck.Count)
                    return false;
                foreach (var layerRuleData in groupConstraintToScopesRules)
                {
                    var layerData = layerRuleData.Key;
                    var clearanceData = layerRuleData.Value as ClearanceData;
                    // FirstOrDefault on a value tuple yields a tuple of nulls when no layer
                    // matches, which the next line detects.
                    var groupRule = groupRulesToCheck.FirstOrDefault(r => r.fromLayer.LayerId == layerData.LayerId && r.fromLayer.LayerType == layerData.LayerType);
                    if (clearanceData is null || groupRule is { scope: null, fromLayer: null, rule: null }) return false;
                    var equalProperties = clearanceData.Minimum == groupRule.rule.Minimum;
                    equalProperties &= clearanceData.IsAdvanced == groupRule.rule.IsAdvanced;
                    // Each object-type entry in the constraint must also exist in the group rule;
                    // extra entries present only in the group rule are not checked.
                    foreach (var byTypeData in clearanceData.ClearanceByObjectTypeMatrix.Values)
                    {
                        var objKey = byTypeData.Key;
                        if (!groupRule.rule.ClearanceByObjectTypeMatrix.TryGetValue(objKey, out var groupByTypeData)) return false;
                        equalProperties &= byTypeData.Minimum == groupByTypeData.Minimum;
                    }
                    if (!equalProperties) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Strips clearance rules that would conflict with the group's own rules. A scope with no
        /// preserved entry loses all of its clearance rules and its dielectric rule; a preserved
        /// scope only loses entries between group members that its preserved list does not name.
        /// </summary>
        private void ImportNetGroupScopesAndOverrides(ConstraintsDocument constraintsDocument,
            NetGroupScopeData netGroupScopeData, Dictionary<IScopeData, List<IScopeData>> preservedRules)
        {
            var scopeComparer = ScopeDataEqualityComparer.InstanceIgnoreIdentity;

            foreach (var scope in netGroupScopeData.Scopes)
            {
                // Both branches run only when the scope has a clearance constraint, so a scope
                // with none keeps its dielectric rule.
                if (!preservedRules.ContainsKey(scope))
                {
                    if (constraintsDocument.ClearanceConstraints.TryGetValue(scope, out IClearanceConstraintData scopeClearanceRules))
                    {
                        foreach (var constraintDataScope in scopeClearanceRules.ScopesToClearanceRulesMap.Keys)
                        {
                            if (constraintsDocument.ClearanceConstraints.TryGetValue(constraintDataScope,
                                out IClearanceConstraintData constraint) && constraint is IInternalClearanceConstraintData internalClearanceConstraint)
                            {
                                // Removes the reverse entries pointing back at this scope before
                                // its own constraint is dropped, so no other constraint refers to
                                // a removed one.
                                internalClearanceConstraint.ScopesToClearanceRulesMap.Remove(scope);
                            }
                        }
                        constraintsDocument.ClearanceConstraints.Remove(scope);
                        if (constraintsDocument.PhysicalConstraints.TryGetValue(scope, out var scopePhysicalRule) && scopePhysicalRule is PhysicalConstraintData scopePhysicalRuleData)
                        {
                            scopePhysicalRuleData.RulesByTypeMap.Remove(RuleType.DielectricsRule);
                        }
                    }
                }
                else
                {
                    // Example: members {A, B, C}, A preserved with [B]. For each member that A
                    // targets, that member's entries to group members other than B are removed;
                    // then A's own entry to C is removed while its entry to B stays.
                    if (constraintsDocument.ClearanceConstraints.TryGetValue(scope, out IClearanceConstraintData scopeClearanceRules))
                    {
                        var preservedRuleScopesToClear = preservedRules[scope];
                        foreach (var constraintDataScope in scopeClearanceRules.ScopesToClearanceRulesMap.Keys)
                        {
                            if (netGroupScopeData.Scopes.Contains(constraintDataScope) &&
                                constraintsDocument.ClearanceConstraints.TryGetValue(constraintDataScope,
                                out IClearanceConstraintData constraint) && constraint is IInternalClearanceConstraintData internalClearanceConstraint)
                            {
                                // The ToList copy lets entries be removed from the map being
                                // enumerated.
                                foreach (var netToClearToScope in internalClearanceConstraint.ScopesToClearanceRulesMap.Keys.Intersect(netGroupScopeData.Scopes).ToList())
                                {
                                    if (!preservedRuleScopesToClear.Contains(netToClearToScope, scopeComparer))
                                    {
                                        internalClearanceConstraint.ScopesToClearanceRulesMap.Remove(netToClearToScope);
                                    }
                                }
                            }
                        }

                        // Only targets that are members of this group are considered; clearance
                        // rules to scopes outside the group are untouched.
                        foreach (var netToClear in scopeClearanceRules.ScopesToClearanceRulesMap.Keys.Intersect(netGroupScopeData.Scopes)
                                     .ToList())
                        {
                            if (!preservedRuleScopesToClear.Contains(netToClear, scopeComparer))
                            {
                                (scopeClearanceRules as IInternalClearanceConstraintData)?.ScopesToClearanceRulesMap.Remove(netToClear);
                            }
                        }
                        // The dielectric rule survives when any preserved target of this scope is
                        // an Internal scope.
                        if (constraintsDocument.PhysicalConstraints.TryGetValue(scope, out var scopePhysicalRule) && scopePhysicalRule is PhysicalConstraintData scopePhysicalRuleData && preservedRuleScopesToClear.All(d => d?.ScopeType != ScopeType.Internal))
                        {
                            scopePhysicalRuleData.RulesByTypeMap.Remove(RuleType.DielectricsRule);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one creepage rule per group entry; an entry is skipped silently when it cannot be
        /// read, its scope name is not found or its distance string does not parse.
        /// </summary>
        private void ImportNetGroupCreepageRules(IConstraintDocument document, ISchNetGroup netGroup, NetGroupData netGroupData)
        {
            var rulesCount = netGroup.CreepageRulesCount();
            for (var i = 0; i < rulesCount; i++)
            {
                // The && chain stops at the first failure, so later lookups and parsing run only
                // for entries that were read successfully.
                if (netGroup.CreepageRule(i, out var name, out var distance)
                    && Repository.Scopes.TryFindScopeData(document, name, Repository.Scopes, out IScopeData scope)
                    && LengthValue.TryParse(distance, out var lengthValue))
                {
                    var rule = (CreepageData)PcbIntegrationMapper.CreateRule(RuleType.Creepage, Repository.BoardInformation);
                    rule.Distance = lengthValue;
                    Repository.ClearanceDomain.ClearanceConstraintAddCreepage(document, netGroupData, scope, rule);
                }
            }
        }

        /// <summary>
        /// Same flow as the creepage import, applied to Z-axis clearance rules.
        /// </summary>
        private void ImportNetGroupZAxisClearanceRules(IConstraintDocument document, ISchNetGroup netGroup, NetGroupData netGroupData)
        {
            // Without Z-axis clearance support the group's Z-axis rules are ignored entirely.
            if (!Repository.FeatureSupportInfoProvider.SupportsZAxisClearance())
            {
                return;
            }

            var rulesCount = netGroup.ZAxisClearanceRulesCount();
            for (var i = 0; i < rulesCount; i++)
            {
                if (netGroup.ZAxisClearanceRule(i, out var name, out var distance)
                    && Repository.Scopes.TryFindScopeData(document, name, Repository.Scopes, out IScopeData scope)
                    && LengthValue.TryParse(distance, out var lengthValue))
                {
                    var rule = (ZAxisClearanceData)PcbIntegrationMapper.CreateRule(RuleType.ZAxisClearance, Repository.BoardInformation);
                    rule.Distance = lengthValue;
                    Repository.ClearanceDomain.ClearanceConstraintAddZAxisClearance(document, netGroupData, scope, rule);
                }
            }
        }

        /// <summary>
        /// Builds a ClearanceData per resolvable group layer rule by round-tripping the rule's
        /// attribute string through a PCB clearance rule object, then tags it with its source
        /// document and originating layer.
        /// </summary>
        private List<(IScopeData scope, ILayerData fromLayer, ClearanceData rule)> ImportNetGroupLayerRules(IConstraintDocument document, ISchNetGroup netGroup)
        {
            var layerRules = new List<(IScopeData, ILayerData, ClearanceData)>();
            // With no source board of this type the result is an empty list, not null.
            if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            {
                return layerRules;
            }
            // ToDictionary throws ArgumentException if two signal layers share a LayerId.
            var layersMap = Repository.BoardInformation.GetSignalLayers().ToDictionary(layerData => layerData.LayerId);
            var rulesCount = netGroup.LayerRulesCount();
            for (var i = 0; i < rulesCount; i++)
            {
                var groupRule = netGroup.LayerRule(i);
                if (groupRule is not null && Repository.Scopes.TryFindScopeData(document, groupRule.GetToScope(), Repository.Scopes, out IScopeData toScope))
                {
                    // The PCB rule object is bound to the board before parameters are imported
                    // into it.
                    var clearance = (IPCB_ClearanceMatrixConstraint)board.CreateRuleObject(TRuleKind.eRule_Clearance);
                    clearance.SetState_Board(board);
                    var parameterList = PcbIntf.CreateParameterList();
                    // If no parameter list can be created, the clearance keeps its freshly created
                    // state and is still mapped.
                    if (parameterList is not null)
                    {
                        parameterList.SetState_FromString(groupRule.GetAttributeString());
                        ((IPCB_PrimitiveSerialize)clearance).ImportFromParameters(parameterList);
                    }

                    var importRule = (ClearanceData)PcbIntegrationMapper.CreateRule(RuleType.Clearance, Repository.BoardInformation);
                    PcbIntegrationMapper.MapPcbRuleToData(clearance, importRule, Repository.BoardInformation, Repository.Scopes, document);

                    string? sourceDocPath = null;
                    // Attributes are '|'-separated name=value pairs; only the first DOC entry,
                    // matched case-insensitively, is used.
                    foreach (var attrPair in groupRule.GetAttributeString().Split('|'))
                    {
                        var (attrName, attrValue) = attrPair.Split('=');
                        if (string.Equals(attrName, "DOC", StringComparison.OrdinalIgnoreCase))
                        {
                            // An empty DOC value is stored as null rather than an empty path.
                            sourceDocPath = string.IsNullOrEmpty(attrValue) ? null : attrValue;
                            break;
                        }
                    }

                    importRule.SrcBoardName = sourceDocPath;
                    ILayerData fromLayer;
                    // The group's raw layer type is cast to LayerType; Board and AllConductors use
                    // predefined layers, while Layer is resolved by id.
                    switch ((LayerType)groupRule.GetLayerType())
                    {
                        case LayerType.Board:
                            fromLayer = Repository.BoardInformation.GetPredefinedLayer(LayerType.Board);
                            break;
                        case LayerType.AllConductors:
                            fromLayer = Repository.BoardInformation.GetPredefinedLayer(LayerType.AllConductors);
                            break;
                        case LayerType.Layer:
                            var fromLayerId = groupRule.GetLayerId();
                            if (!layersMap.TryGetValue(fromLayerId, out fromLayer))
                            {
                                // An id that is not among the board's signal layers still yields a
                                // usable placeholder layer carrying that id, so the rule is not
                                // dropped.
                                fromLayer = new LayerData(fromLayerId, "Unknown layer", 0, null) { LayerType = LayerType.Layer, Data = new Basic.TV7_Layer { ID = fromLayerId } };
                            }
                            break;
                        // Any other layer type aborts the whole import with an exception instead
                        // of skipping the rule.
                        default: throw new ArgumentOutOfRangeException($"Unknown layer type {groupRule.GetLayerType()}");
                    }

                    // Every object-type entry is marked overridden so the imported values are
                    // treated as explicit settings.
                    foreach (var attributesByType in importRule.ClearanceByObjectTypeMatrix.Values.OfType<ClearanceByTypeData>())
                    {
                        attributesByType.IsOverridden = true;
                    }
                    layerRules.Add((toScope, fromLayer, importRule));
                }
            }
            return layerRules;
        }
        #endregion
    }
}
