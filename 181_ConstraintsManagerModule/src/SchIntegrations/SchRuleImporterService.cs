/*
 * Imports a schematic constraints manager's scopes, rule sets, rules, directives, clearance
 * filters, net groups and XNet differential pairs into a constraint document through the shared
 * Repository. ImportFrom creates a set of per-run lookup maps, runs the import steps in a fixed
 * order and clears the maps in a finally block, so the maps hold data only while an import is
 * running. Each schematic constraint goes through the same path: CreatePcbRule turns it into a PCB
 * rule, PcbRuleImporterService.CreateRuleData turns that into rule data, and the result is filed
 * by set type or layer. Filters, net groups and XNet pairs are appended only when the source is an
 * ISchConstraintsManager and the document is a ConstraintsDocument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.ConstraintsManager;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Common;
using ConstraintsManager.Contracts.DataModels.Comparers;
using ConstraintsManager.Contracts.DataModels.ConstraintParameters.Primitives;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DirectivesImporter;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Filters;
using ConstraintsManager.Module.DataModels.Groups;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Scopes.Pads;
using ConstraintsManager.Module.DataModels.Scopes.Pins;
using ConstraintsManager.Module.DataModels.XNets;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.PcbIntegrations;
using PCB;
using PCBInterfaces;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using RT_Creepage;
using RT_SchConstraintsManager;
using RT_SchParametricConstraints;
using RT_Workspace;

namespace ConstraintsManager.Module.SchIntegrations
{
    internal partial class SchRuleImporterService : BaseRuleImporterService, IRuleImporterService, IDirectivesImporterManager
    {
        /// <summary>
        /// Backing field for PcbIntf. It is static, so the resolved server is shared by every
        /// instance of the service.
        /// </summary>
        private static IPCBServerModule pcbIntf;

        /// <summary>
        /// The maps from here down are assigned only during ImportFrom and set back to null
        /// afterwards. The string-keyed ones compare names without regard to case, so "NET1" and
        /// "net1" share one entry.
        /// </summary>
        private Dictionary<string, IScopeData> netScopesMap;
        private Dictionary<string, IScopeData> netClassScopesMap;
        private Dictionary<string, IScopeData> differentialPairScopesMap;
        private Dictionary<string, IScopeData> differentialPairClassScopesMap;
        private Dictionary<string, IScopeData> xNetScopesMap;
        private Dictionary<string, IScopeData> xNetClassScopeMap;
        private Dictionary<string, IScopeData> pinPairScopesMap;
        private Dictionary<string, IScopeData> xSignalClassScopesMap;
        /// <summary>
        /// ImportFrom never assigns the next two fields. The lazy properties below create them on
        /// first use, and the finally block nulls them, so each import starts with empty maps.
        /// </summary>
        private Dictionary<string, IScopeData> netNameToNetClassScope;
        private Dictionary<string, List<IScopeData>> netNameToNetClassScopes;
        /// <summary>
        /// Unlike the name maps, this map uses the default case-sensitive string comparer.
        /// </summary>
        private Dictionary<string, IScopeData> paramUniqueIdToScope;
        private Dictionary<Guid, IClearanceConstraintSetData> clearanceConstraintSets;
        private Dictionary<Guid, IPhysicalConstraintSetData> physicalConstraintSets;
        private Dictionary<Guid, IElectricalNetsConstraintSetData> electricalNetsConstraintSets;
        private Dictionary<Guid, IElectricalDiffPairsConstraintSetData> electricalDiffPairsConstraintSets;
        /// <summary>
        /// Keyed by (layer id, layer type). FillLayersMap fills it, and ReadClearancesMatrixSet
        /// uses it to find the board layer that a clearance constraint names.
        /// </summary>
        private Dictionary<(uint, LayerType), ILayerData> layersMap;
        private Dictionary<(string, string), Guid> clearanceConstraintFromToSets;

        private DirectivesImportStatus importStatus;

        /// <summary>
        /// The result of the "as" cast is cached only when it is non-null. If the global server is
        /// not an IPCBServerModule, the lookup runs again on every access and returns null each
        /// time.
        /// </summary>
        private static IPCBServerModule PcbIntf =>
            pcbIntf ?? (pcbIntf = GlobalVars.PCBServer as IPCBServerModule);

        private Dictionary<string, IScopeData> NetNameToNetClassScope =>
            netNameToNetClassScope ?? (netNameToNetClassScope =
                new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase));

        private Dictionary<string, List<IScopeData>> NetNameToNetClassScopes =>
            netNameToNetClassScopes ?? (netNameToNetClassScopes =
                new Dictionary<string, List<IScopeData>>(StringComparer.OrdinalIgnoreCase));


        /// <summary>
        /// Runs the whole import. Later steps depend on earlier ones: rules and groups resolve
        /// scopes that are registered first, and clearance sets need the layer map.
        /// </summary>
        public void ImportFrom(IConstraintDocument document, object sourceData)
        {
            // New maps are built on every call, so nothing left from a previous import can be
            // matched during this one.
            netScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            netClassScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            differentialPairScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            differentialPairClassScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            xNetScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            xNetClassScopeMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            pinPairScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            xSignalClassScopesMap = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            paramUniqueIdToScope = new Dictionary<string, IScopeData>();
            clearanceConstraintSets = new Dictionary<Guid, IClearanceConstraintSetData>();
            physicalConstraintSets = new Dictionary<Guid, IPhysicalConstraintSetData>();
            electricalNetsConstraintSets = new Dictionary<Guid, IElectricalNetsConstraintSetData>();
            electricalDiffPairsConstraintSets = new Dictionary<Guid, IElectricalDiffPairsConstraintSetData>();
            layersMap = new Dictionary<(uint, LayerType), ILayerData>();
            clearanceConstraintFromToSets = new Dictionary<(string, string), Guid>();
            try
            {
                // The scope hierarchy is loaded and registered first, because every later step
                // resolves scopes through Repository.Scopes.
                var scopeHierarchyInfo = ImportScopesHierarchy(sourceData, null);
                Repository.Scopes.InitializeScopes(document, scopeHierarchyInfo);
                InitializeDirectiveConstraints(sourceData);
                // This must run before ImportConstraintSets. Otherwise ReadClearancesMatrixSet
                // would find no layers and drop every per-layer clearance rule.
                FillLayersMap();

                ImportDefaultRules(document);
                ImportConstraintSets(document, sourceData);
                ImportRules(document, sourceData);

                UpdateDirectivesScopes(document, sourceData);
                ImportDirectivesData(document, sourceData);

                ImportClearanceFilters(document, sourceData);

                // The cross-domain synchronisations run only after default rules, sets, rules and
                // directives are all in place, so they see the full rule data.
                ClearanceDataHelper.ProjectClearanceObjectToAllRulesToPhysicalDomain(Repository, document);
                PhysicalDataHelper.SynchronizeDifferentialPairRoutingRuleBetweenDomains(Repository, document);
                ElectricalDataHelper.SynchronizeMaxMinImpedanceRuleBetweenDomains(Repository, document);

                // Net groups are imported only when the feature is supported. The messages-manager
                // wrapper is disposed at the end of the using block, after ImportNetGroups
                // returns.
                if (Repository.FeatureSupportInfoProvider.SupportsConstraintGroups())
                {
                    var ws = DxpHelper.GetWorkspace();
                    using (var agMessagesManager =
                           new ComWrapperExt<IDXPMessagesManager>(ws.DM_MessagesManager(), ws, false))
                    {
                        ImportNetGroups(document, sourceData, agMessagesManager.Value);
                    }
                }

                ImportXNetDiffPairs(document, sourceData);
                // Packing runs after ImportXNetDiffPairs so that it sees the pairs just appended.
                Repository.DiffPairs.PackXNetDiffPairs(document, Repository);
                ImportSettings(sourceData);
            }
            finally
            {
                // Runs even when a step throws, so the maps are always released. The exception
                // itself still propagates to the caller.
                netScopesMap = null;
                netClassScopesMap = null;
                differentialPairScopesMap = null;
                differentialPairClassScopesMap = null;
                xNetScopesMap = null;
                xNetClassScopeMap = null;
                pinPairScopesMap = null;
                xSignalClassScopesMap = null;
                netNameToNetClassScope = null;
                netNameToNetClassScopes = null;
                paramUniqueIdToScope = null;
                clearanceConstraintSets = null;
                physicalConstraintSets = null;
                electricalNetsConstraintSets = null;
                electricalDiffPairsConstraintSets = null;
                layersMap = null;
                clearanceConstraintFromToSets = null;
            }
        }

        /// <summary>
        /// Does nothing when sourceData is not an ISchConstraintsManager, because of the
        /// null-conditional call.
        /// </summary>
        private void InitializeDirectiveConstraints(object sourceData)
        {
            (sourceData as ISchConstraintsManager)?.InitializeDirectiveConstraints();
        }

        /// <summary>
        /// Adds predefined layers first and then signal layers. A layer whose details cannot be
        /// defined is skipped. Dictionary.Add throws ArgumentException if the same (id, type) key
        /// comes up twice.
        /// </summary>
        private void FillLayersMap()
        {
            foreach (var coreLayer in Repository.BoardInformation.GetPredefinedLayers())
            {
                if (SchRuleUtils.TryDefineLayerDetails(coreLayer, out var layerType, out var layerId))
                {
                    layersMap.Add((layerId, (LayerType)layerType), coreLayer);
                }
            }

            foreach (var coreLayer in Repository.BoardInformation.GetSignalLayers())
            {
                if (SchRuleUtils.TryDefineLayerDetails(coreLayer, out var layerType, out var layerId))
                {
                    layersMap.Add((layerId, (LayerType)layerType), coreLayer);
                }
            }
        }

        /// <summary>
        /// Returns without touching any domain when the source is not a manager or no IPCB_Board4
        /// board is available. Null sets and set types other than the four handled ones are
        /// ignored.
        /// </summary>
        private void ImportConstraintSets(IConstraintDocument document, object sourceData)
        {
            var manager = sourceData as ISchConstraintsManager;
            if (manager == null)
            {
                return;
            }

            var board = Repository.DataProvider.GetSourceBoard() as IPCB_Board4;
            if (board == null)
            {
                return;
            }

            var constraintSetCount = manager.GetConstraintSetCount();
            for (var index = 0; index < constraintSetCount; index++)
            {
                var schConstraintSet = manager.GetConstraintSet(index);
                // The clearance-matrix check comes first and uses a type pattern, so such sets
                // never reach the GetConstraintSetType branches.
                if (schConstraintSet is ISchConstraintClearancesMatrixSet schClearanceSet)
                {
                    var clearanceSetData = ReadClearancesMatrixSet(board, document, schClearanceSet);
                    clearanceConstraintSets.Add(clearanceSetData.Identity, clearanceSetData);
                }
                else if (schConstraintSet != null)
                {
                    if (schConstraintSet.GetConstraintSetType() == TConstraintSetType.eConstraintSet_Physical)
                    {
                        // Guid.Parse throws FormatException if the set's unique id is not a GUID.
                        // A duplicate identity makes the dictionary Add below throw.
                        var physicalConstraintSetData =
                            new PhysicalConstraintSetData(Guid.Parse(schConstraintSet.GetUniqueId()))
                            {
                                Name = schConstraintSet.GetName(),
                                OriginBoard = schConstraintSet.GetOriginBoardId()
                            };
                        ReadConstraintSet(board, document, schConstraintSet,
                            physicalConstraintSetData.RuleByTypeMap);

                        physicalConstraintSets.Add(physicalConstraintSetData.Identity, physicalConstraintSetData);
                    }
                    else if (schConstraintSet.GetConstraintSetType() == TConstraintSetType.eConstraintSet_ElectricalNets)
                    {
                        var electricalConstraintSetData =
                            new ElectricalNetsConstraintSetData(Guid.Parse(schConstraintSet.GetUniqueId()))
                            {
                                Name = schConstraintSet.GetName(),
                                OriginBoard = schConstraintSet.GetOriginBoardId()
                            };
                        ReadConstraintSet(board, document, schConstraintSet,
                            electricalConstraintSetData.RuleByTypeMap);

                        electricalNetsConstraintSets.Add(electricalConstraintSetData.Identity,
                            electricalConstraintSetData);
                    }
                    else if (schConstraintSet.GetConstraintSetType() ==
                             TConstraintSetType.eConstraintSet_ElectricalNets_DifferentialPairs)
                    {
                        var electricalConstraintSetData =
                            new ElectricalDiffPairsConstraintSetData(Guid.Parse(schConstraintSet.GetUniqueId()))
                            {
                                Name = schConstraintSet.GetName(),
                                OriginBoard = schConstraintSet.GetOriginBoardId()
                            };
                        ReadConstraintSet(board, document, schConstraintSet,
                            electricalConstraintSetData.RuleByTypeMap);

                        electricalDiffPairsConstraintSets.Add(electricalConstraintSetData.Identity,
                            electricalConstraintSetData);
                    }
                }
            }

            // Each domain receives a list snapshot of its dictionary's values once all sets have
            // been read.
            Repository.ClearanceDomain.AddClearanceConstraintSets(document, clearanceConstraintSets.Values.ToList());
            Repository.PhysicalDomain.AddPhysicalConstraintSets(document, physicalConstraintSets.Values.ToList());
            Repository.ElectricalDomain.AddElectricalNetsConstraintSets(document,
                electricalNetsConstraintSets.Values.ToList());
            Repository.ElectricalDomain.AddElectricalDiffPairsConstraintSets(document,
                electricalDiffPairsConstraintSets.Values.ToList());
        }

        /// <summary>
        /// Fills ruleByTypeMap with one rule per RuleType. A constraint is skipped when it, its PCB
        /// rule or its rule data is null. Because the indexer overwrites, the last constraint of a
        /// type wins: if indexes 0 and 2 have the same type, index 2 is kept.
        /// </summary>
        private void ReadConstraintSet(IPCB_Board4 board, IConstraintDocument document,
            ISchConstraintSet constraintSet, Dictionary<RuleType, IRuleData> ruleByTypeMap)
        {
            var ruleCount = constraintSet.GetConstraintCount();
            for (var ruleIndex = 0; ruleIndex < ruleCount; ruleIndex++)
            {
                var schConstraint = constraintSet.GetConstraint(ruleIndex);
                if (schConstraint == null)
                {
                    continue;
                }

                var pcbRule = CreatePcbRule(board, schConstraint);
                if (pcbRule == null)
                {
                    continue;
                }

                var ruleData = PcbRuleImporterService.CreateRuleData(pcbRule, Repository, document,
                    schConstraint.GetUniqueId(), null);
                if (ruleData == null)
                {
                    continue;
                }

                // The correction is applied after CreateRuleData and before the rule is stored, so
                // the map only ever holds corrected data.
                CorrectRuleDataIfNeeded(schConstraint, ruleData);

                ruleByTypeMap[ruleData.RuleType] = ruleData;
            }
        }

        /// <summary>
        /// Builds a clearance set from its matrix constraints. Z-axis rules are kept only when the
        /// feature is supported and are dropped otherwise. Electrostatic-discharge rules become the
        /// creepage rule, and the last one read wins. All other rules are filed per board layer.
        /// </summary>
        private IClearanceConstraintSetData ReadClearancesMatrixSet(IPCB_Board4 board, IConstraintDocument document,
            ISchConstraintClearancesMatrixSet constraintSet)
        {
            var clearanceConstraintSet = new ClearanceConstraintSetData(Guid.Parse(constraintSet.GetUniqueId()))
            {
                Name = constraintSet.GetName(), OriginBoard = constraintSet.GetOriginBoardId()
            };
            var ruleCount = constraintSet.GetConstraintClearancesMatrixConstraintCount();
            for (var ruleIndex = 0; ruleIndex < ruleCount; ruleIndex++)
            {
                var schConstraint = constraintSet.GetConstraintClearancesMatrixConstraint(ruleIndex);
                if (schConstraint == null)
                {
                    continue;
                }

                var pcbRule = CreatePcbRule(board, schConstraint);
                if (pcbRule == null)
                {
                    continue;
                }

                var ruleData = PcbRuleImporterService.CreateRuleData(pcbRule, Repository, document,
                    schConstraint.GetUniqueId(), null);
                if (ruleData == null)
                {
                    continue;
                }

                if (ruleData.RuleType == RuleType.ZAxisClearance)
                {
                    if (Repository.FeatureSupportInfoProvider.SupportsZAxisClearance())
                    {
                        clearanceConstraintSet.ZAxisClearanceRule = (IZAxisClearanceData)ruleData;
                    }
                }
                else if (ruleData.RuleType == RuleType.ElectroStaticDischarge)
                {
                    clearanceConstraintSet.CreepageRule = (ICreepageData)ruleData;
                }
                else
                {
                    // This key is built the same way as the keys in FillLayersMap. A constraint
                    // whose layer is not in the map is skipped silently, and a second rule for the
                    // same layer makes Add throw.
                    var layerKey = (schConstraint.GetLayerId(), (LayerType)schConstraint.GetLayerType());
                    if (layersMap.TryGetValue(layerKey, out var layer))
                    {
                        clearanceConstraintSet.ClearanceRulesMap.Add(layer, ruleData);
                    }
                }
            }

            return clearanceConstraintSet;
        }

        /// <summary>
        /// Appends filters in index order, copying only each filter's name and expression.
        /// </summary>
        private void ImportClearanceFilters(IConstraintDocument document, object sourceData)
        {
            if (!(sourceData is ISchConstraintsManager manager) ||
                !(document is ConstraintsDocument constraintDocument))
            {
                return;
            }

            var count = manager.GetClearanceFiltersCount();
            for (var i = 0; i < count; i++)
            {
                var filter = manager.GetClearanceFilter(i);
                constraintDocument.ClearanceFilters.Add(new ClearanceFilterData(filter.GetName(),
                    filter.GetExpression()));
            }
        }

        /// <summary>
        /// Only pairs with exactly two XNets are imported. A pair with three XNets is skipped, and
        /// so is a pair where either XNet cannot be resolved.
        /// </summary>
        private void ImportXNetDiffPairs(IConstraintDocument document, object sourceData)
        {
            if (!(sourceData is ISchConstraintsManager manager) ||
                !(document is ConstraintsDocument constraintDocument))
            {
                return;
            }

            var count = manager.GetxNetDiffPairDataCount();
            for (var i = 0; i < count; i++)
            {
                var xNetDiffPairData = manager.GetxNetDiffPairData(i);
                if (xNetDiffPairData.GetxNetsCount() != 2)
                {
                    continue;
                }

                // The pair's own scope is unpacked before its two XNets are resolved by id against
                // the document.
                var scopeData = Repository.Scopes.UnpackScopeData(xNetDiffPairData.GetScope());
                if (!Repository.Scopes.TryFindScopeData(
                        constraintDocument,
                        xNetDiffPairData.GetxNet(0),
                        Repository.Scopes,
                        out var xNet1) ||
                    !Repository.Scopes.TryFindScopeData(
                        constraintDocument,
                        xNetDiffPairData.GetxNet(1),
                        Repository.Scopes,
                        out var xNet2))
                {
                    continue;
                }

                var newXNetDiffPairData = new XNetDiffPairData
                {
                    Scope = scopeData,
                    DiffPairPrefix = xNetDiffPairData.GetDiffPairPrefix(),
                    NegativeNetSuffix = xNetDiffPairData.GetNegativeNetSuffix(),
                    PositiveNetSuffix = xNetDiffPairData.GetPositiveNetSuffix(),
                    XNets = new List<IScopeData>() { xNet1, xNet2 }
                };
                constraintDocument.XNetDiffPairs.Add(newXNetDiffPairData);
            }
        }

        /// <summary>
        /// Builds each net group together with its preserved clearance pairs, layer rules,
        /// overrides and creepage and Z-axis rules. Message updates are batched between BeginUpdate
        /// and EndUpdate.
        /// </summary>
        private void ImportNetGroups(IConstraintDocument document, object sourceData, IDXPMessagesManager msgManager)
        {
            if (!(sourceData is ISchConstraintsManager manager) ||
                !(document is ConstraintsDocument constraintDocument))
            {
                return;
            }

            msgManager.BeginUpdate();
            var count = manager.GetNetGroupCount();
            for (var i = 0; i < count; i++)
            {
                var schNetGroup = manager.GetNetGroup(i);
                if (schNetGroup == null)
                {
                    continue;
                }

                // A member is skipped when it is null or its id cannot be resolved. Each resolved
                // member is added to the group and flagged IsPartOfGroup.
                var netGroupScopeData = new NetGroupScopeData();
                netGroupScopeData.Name = schNetGroup.GetName();
                var groupMembersCount = schNetGroup.GetGroupMembersCount();
                for (var j = 0; j < groupMembersCount; j++)
                {
                    var member = schNetGroup.GetGroupMember(j);
                    if (member == null ||
                        !Repository.Scopes.TryFindScopeData(document, member.GetUniqueId(), Repository.Scopes,
                            out var memberScopeData))
                    {
                        continue;
                    }

                    netGroupScopeData.Scopes.Add(memberScopeData);
                    memberScopeData.IsPartOfGroup = true;
                }

                // The group is registered both as a clearance-constraint owner and as a document
                // group before its rules are read.
                var netGroupData = new NetGroupData(netGroupScopeData);
                constraintDocument.ClearanceConstraints.Add(netGroupScopeData, netGroupData);
                constraintDocument.Groups.Add(netGroupScopeData);

                // Maps each first scope to all second scopes it is preserved against. For example,
                // pairs (A,B) and (A,C) give A → [B, C]. The comparer ignores identity, so scopes
                // that differ only in identity share one entry.
                var preservedRulesFilter =
                    new Dictionary<IScopeData, List<IScopeData>>(ScopeDataEqualityComparer
                        .InstanceIgnoreIdentity);
                var preservedRuleCount = schNetGroup.PreservedClearanceRulesCount();
                for (var j = 0; j < preservedRuleCount; j++)
                {
                    // A pair is skipped when PreservedClearanceRule reports failure.
                    if (!schNetGroup.PreservedClearanceRule(j, out var firstObject, out var secondObject))
                    {
                        continue;
                    }

                    var firstScope = Repository.Scopes.UnpackScopeData(firstObject);
                    var secondScope = Repository.Scopes.UnpackScopeData(secondObject);
                    if (!preservedRulesFilter.TryGetValue(firstScope, out var secondScopes))
                    {
                        preservedRulesFilter[firstScope] = secondScopes = new List<IScopeData>();
                    }

                    secondScopes.Add(secondScope);
                }

                // Layer rules are read before validation so ValidateGroup can check them. They are
                // applied only at the end, after overrides and the creepage and Z-axis rules.
                var groupLayerRules = ImportNetGroupLayerRules(document, schNetGroup);

                ValidateGroup(
                    constraintDocument,
                    netGroupScopeData,
                    preservedRulesFilter,
                    groupLayerRules,
                    msgManager);

                ImportNetGroupScopesAndOverrides(constraintDocument, netGroupScopeData, preservedRulesFilter);

                ImportNetGroupCreepageRules(document, schNetGroup, netGroupData);
                ImportNetGroupZAxisClearanceRules(document, schNetGroup, netGroupData);

                ApplyGroupLayerRules(document, netGroupData, groupLayerRules);
            }

            msgManager.EndUpdate();
        }

        /// <summary>
        /// Each tuple is (scope, layer, clearance rule), and each one is added as a clearance
        /// constraint owned by the group on that layer.
        /// </summary>
        private void ApplyGroupLayerRules(IConstraintDocument document, NetGroupData netGroupData,
            List<(IScopeData, ILayerData, ClearanceData)> groupRules)
        {
            foreach (var tuple in groupRules)
            {
                var scopeData = tuple.Item1;
                var layerData = tuple.Item2;
                var ruleData = tuple.Item3;
                Repository.ClearanceDomain.AddClearanceConstraint(document, netGroupData, scopeData, layerData,
                    ruleData, Repository);
            }
        }
    }
}
