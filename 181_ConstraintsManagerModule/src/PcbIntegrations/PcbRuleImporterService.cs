/*
 * Imports a PCB board's scopes and rules into a constraint document, and merges in the constraint
 * document the board saved earlier as text. Scope import runs in a fixed order: rooms, then pin
 * pairs, then classes, then objects, then the xNet hierarchy, because each step reads maps built
 * by the ones before it. A callback reports each imported scope; OnScopeImported uses it to create
 * pin-pair constraints. The TryAdd helpers send each converted rule to a default or per-scope
 * electrical, physical or clearance constraint, and only the first rule of each type per scope is
 * kept. The stored document supplies constraint sets and their links, advanced rule ids, and net
 * groups with their overrides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.ConstraintManagerData;
using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;
using Basic;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Comparers;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Design;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.Spice;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.XNets;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Design;
using ConstraintsManager.Module.DataModels.Groups;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Spice;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.XNets;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.Parsers;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using Messaging;
using PCBInterfaces;
using RT_PCB;
using RT_SchConstraintsManager;
using RT_Workspace;

namespace ConstraintsManager.Module.PcbIntegrations
{
    internal partial class PcbRuleImporterService : BaseRuleImporterService, IRuleImporterService
    {
        /// <summary>
        /// Reads the board's stored constraint text back into a document;
        /// LoadStoredConstraintDocument is its only reader.
        /// </summary>
        private readonly IDocumentSerializer _serializer;
        private readonly IWorkspace _workspace;

        /// <summary>
        /// The workspace is fetched once, when the service is created.
        /// </summary>
        public PcbRuleImporterService(IDocumentSerializer serializer)
        {
            this._workspace = DxpHelper.GetWorkspace();
            this._serializer = serializer;
        }

        /// <summary>
        /// Rebuilds xNet differential pairs from the board's extra constraint-manager data entries,
        /// then repacks the document's xNet pairs.
        /// </summary>
        private void ImportXNetDiffPairs(IConstraintDocument document, IPCB_Board4 board4)
        {
            // Only the concrete ConstraintsDocument exposes the XNetDiffPairs list, so other
            // document types are left untouched, including the packing step at the end.
            if (document is not ConstraintsDocument constraintsDocument)
                return;
            if (board4 is IPCB_BoardConstraintManager boardConstraintManager)
            {
                // Each extra-data string is deserialized on its own; entries that hold any other
                // kind of data fail the pattern test and are skipped.
                int extraDataCount = boardConstraintManager.GetState_ConstraintManagerExtraDataCount();
                for (int i = 0; i < extraDataCount; ++i)
                {
                    string constraintManagerExtraData = boardConstraintManager.GetState_ConstraintManagerExtraData(i);
                    if (Melnotro.Edp.Classes.ConstraintManagerData.ConstraintManagerDataUtils.DeserializeConstraintManagerData(null, constraintManagerExtraData) 
                        is IConstraintManagerxNetDiffPairData diffPairData)
                    {
                        // The pair's own scope is unpacked directly, while both xNet ends are
                        // looked up among scopes already in the document by their packed scopes.
                        XNetDiffPairData xNetDiffPairData = new XNetDiffPairData()
                        {
                            Scope = Repository.Scopes.UnpackScopeData(diffPairData.PackedScope),
                            PositiveNetSuffix = diffPairData.PositiveSuffix,
                            NegativeNetSuffix = diffPairData.NegativeSuffix,
                            DiffPairPrefix = diffPairData.Prefix,
                            XNets = [
                                Repository.Scopes.FindScopeData(document, diffPairData.PositivexNetPackedScope, Repository.Scopes),
                                Repository.Scopes.FindScopeData(document, diffPairData.NegativexNetPackedScope, Repository.Scopes)
                            ]
                        };
                        // A pair is kept only when both xNets resolved; if either FindScopeData
                        // call returns null, the whole pair is dropped.
                        if (xNetDiffPairData.XNets[0] != null && xNetDiffPairData.XNets[1] != null)
                            constraintsDocument.XNetDiffPairs.Add(xNetDiffPairData);
                    }
                }
            }
            // Runs even when the board has no constraint-manager interface or no entries, so
            // packing always reflects the current list.
            Repository.DiffPairs.PackXNetDiffPairs(document, Repository);
        }

        /// <summary>
        /// Restores the net groups from the stored document by rebuilding each group against the
        /// scopes of the current document.
        /// </summary>
        private void ImportNetGroups(IConstraintDocument document, IConstraintDocument storedDocument, IPCB_Board4 board)
        {
            // Without a stored document, nothing is restored and the current groups are kept.
            if (storedDocument == null || document is not ConstraintsDocument constraintsDocument)
                return;
            // The saved groups are listed before the current groups are cleared. After this step,
            // only groups found in the stored document exist.
            var savedNetGroups = storedDocument.Groups.OfType<NetGroupScopeData>().ToList();
            constraintsDocument.Groups.Clear();
            foreach (NetGroupScopeData savedNetGroup in savedNetGroups)
            {
                // A new group object is built so that it holds only scope instances resolved in
                // this document.
                NetGroupScopeData newNetGroup = new NetGroupScopeData { Name = savedNetGroup.Name };

                foreach (IScopeData scopeData in savedNetGroup.Scopes)
                {
                    // Saved members that no longer resolve are dropped without notice; each
                    // resolved member is flagged as part of a group.
                    if (!Repository.Scopes.TryFindScopeData(constraintsDocument, scopeData, Repository.Scopes,
                            out var foundScope))
                        continue;
                    newNetGroup.Scopes.Add(foundScope);
                    foundScope.IsPartOfGroup = true;
                }

                // The group is registered as a clearance constraint keyed by itself before the
                // helpers run, because the helpers add their rules through this NetGroupData.
                var netGroupData = new NetGroupData(newNetGroup);
                constraintsDocument.ClearanceConstraints.Add(newNetGroup, netGroupData);
                constraintsDocument.Groups.Add(newNetGroup);

                // Order matters: member pairings are pruned first, and then the creepage, Z-axis
                // and imported clearance rules are attached to the group.
                ImportNetGroupScopesAndOverrides(constraintsDocument, newNetGroup, savedNetGroup.Overrides);
                ImportNetGroupCreepageRules(constraintsDocument, savedNetGroup, netGroupData);
                ImportNetGroupZAxisClearanceRules(constraintsDocument, savedNetGroup, netGroupData);
                ImportNetGroupRules(constraintsDocument, netGroupData, board, savedNetGroup.ImportedRules);
            }
        }

        /// <summary>
        /// Prunes each member scope's own clearance data, keeping only the pairings listed for it
        /// in preservedRules. Example: member N1 is paired with N2 and with an ObjectClass scope,
        /// and its preserved list is [ObjectClass]. The N1–N2 pairing is removed on both sides, and
        /// N1 keeps its creepage rule because an ObjectClass scope is preserved.
        /// </summary>
        private void ImportNetGroupScopesAndOverrides(ConstraintsDocument document, NetGroupScopeData netGroupScopeData, Dictionary<IScopeData, List<IScopeData>> preservedRules)
        {
            // Preserved scopes are compared with identity ignored, so a stored scope matches its
            // re-imported counterpart.
            var comparer = ScopeDataEqualityComparer.InstanceIgnoreIdentity;

            foreach (IScopeData netGroupScope in netGroupScopeData.Scopes)
            {
                // A member with no preserved entry loses all of its clearance pairings, its own
                // clearance entry and its creepage rule.
                if (!preservedRules.ContainsKey(netGroupScope))
                {
                    if (document.ClearanceConstraints.TryGetValue(netGroupScope, 
                            out IClearanceConstraintData netClearanceConstraintData))
                    {
                        // The member is first removed from every partner's map, so no partner
                        // keeps a pairing to a scope whose entry is about to be removed.
                        foreach (IScopeData scopeData in netClearanceConstraintData.ScopesToClearanceRulesMap.Keys)
                        {
                            if (CollectionHelper.TryGetValueOfSpecificType(document.ClearanceConstraints, scopeData, 
                                    out IInternalClearanceConstraintData clearanceConstraintData))
                            {
                                clearanceConstraintData.ScopesToClearanceRulesMap.Remove(netGroupScope);
                            }
                        }

                        // Removing the member's own entry comes after the partner loop, because
                        // that loop enumerates this entry's map.
                        document.ClearanceConstraints.Remove(netGroupScope);

                        if (CollectionHelper.TryGetValueOfSpecificType(document.PhysicalConstraints, netGroupScope, 
                                out PhysicalConstraintData physicalConstraintData))
                        {
                            physicalConstraintData.RulesByTypeMap.Remove(RuleType.Creepage);
                        }
                    }
                }
                else
                {
                    if (document.ClearanceConstraints.TryGetValue(netGroupScope, 
                            out IClearanceConstraintData clearanceConstraintData))
                    {
                        // preservedScopes lists the partner scopes whose pairing with this member
                        // must survive.
                        var preservedScopes = preservedRules[netGroupScope];
                        
                        foreach (IScopeData scopeData in clearanceConstraintData.ScopesToClearanceRulesMap.Keys)
                        {
                            if (CollectionHelper.TryGetValueOfSpecificType(document.ClearanceConstraints, scopeData, 
                                    out IInternalClearanceConstraintData scopeConstraintData))
                            {
                                // ToList copies the keys before removal, because removing from a
                                // dictionary while enumerating its keys throws. Each partner's
                                // whole map is trimmed to the preserved list, not only its entry
                                // for this member.
                                foreach (IScopeData preservedRule in scopeConstraintData.ScopesToClearanceRulesMap.Keys.ToList()
                                             .Where(preservedRule => !preservedScopes.Contains(preservedRule, comparer)))
                                {
                                    scopeConstraintData.ScopesToClearanceRulesMap.Remove(preservedRule);
                                }
                            }
                        }

                        // Only a concrete ClearanceConstraintData is trimmed; any other
                        // implementation passes through the null-conditional unchanged.
                        foreach (IScopeData preservedRule in clearanceConstraintData.ScopesToClearanceRulesMap.Keys.ToList()
                                     .Where(preservedRule => !preservedScopes.Contains(preservedRule, comparer)))
                        {
                            (clearanceConstraintData as ClearanceConstraintData)?.ScopesToClearanceRulesMap.Remove(preservedRule);
                        }

                        // Creepage is dropped only when no preserved pairing targets an
                        // ObjectClass scope. An empty preserved list also drops it, because All
                        // returns true on empty input.
                        if (CollectionHelper.TryGetValueOfSpecificType(document.PhysicalConstraints, netGroupScope, 
                                out PhysicalConstraintData physicalConstraintData) && preservedScopes.All(d => 
                                d.ScopeType != ScopeType.ObjectClass))
                        {
                            physicalConstraintData.RulesByTypeMap.Remove(RuleType.Creepage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns each saved scope-to-distance creepage entry into a creepage rule on the group.
        /// </summary>
        private void ImportNetGroupCreepageRules(IConstraintDocument document, NetGroupScopeData netGroup, NetGroupData netGroupData)
        {
            foreach (var kvp in netGroup.CreepageRules)
            {
                IScopeData scopeData = kvp.Key;
                LengthValue distance = kvp.Value;

                // The mapper builds a rule with the board's default values; only Distance comes
                // from the saved entry.
                var rule = (CreepageData)PcbIntegrationMapper.CreateRule(RuleType.Creepage, Repository.BoardInformation);
                rule.Distance = distance;
                Repository.ClearanceDomain.ClearanceConstraintAddCreepage(document, netGroupData, scopeData, rule);
            }
        }

        /// <summary>
        /// Follows the same steps as creepage, for the saved Z-axis clearance distances.
        /// </summary>
        private void ImportNetGroupZAxisClearanceRules(IConstraintDocument document, NetGroupScopeData netGroup, NetGroupData netGroupData)
        {
            foreach (var kvp in netGroup.ZAxisClearanceRules)
            {
                IScopeData scopeData = kvp.Key;
                LengthValue distance = kvp.Value;

                var rule = (ZAxisClearanceData)PcbIntegrationMapper.CreateRule(RuleType.ZAxisClearance, Repository.BoardInformation);
                rule.Distance = distance;
                Repository.ClearanceDomain.ClearanceConstraintAddZAxisClearance(document, netGroupData, scopeData, rule);
            }
        }

        /// <summary>
        /// Rebuilds the clearance rules stored as serialized board-rule text, one per scope and
        /// layer, and attaches them to the group.
        /// </summary>
        private void ImportNetGroupRules(ConstraintsDocument document, NetGroupData netGroupData, IPCB_Board4 board,
           Dictionary<IScopeData, List<(LayerType type, uint layerId, string serializedRule)>> importedRules)
        {
            IPCBServerModule serverModule = PcbHelper.GetServerModule(board);
            // Signal layers are indexed by id once, before the loops, for the per-rule layer
            // lookup.
            IDictionary<uint, ILayerData> signalLayersByLayerId = Repository.BoardInformation.GetSignalLayers().
                ToDictionary(layerData => layerData.LayerId, layersData => layersData);
            foreach (var kvp in importedRules)
            {
                IScopeData scopeData = kvp.Key;
                // The saved scope key is replaced by the matching scope instance in this document;
                // rules for scopes that no longer resolve are skipped.
                if (!Repository.Scopes.TryFindScopeData(document, scopeData, Repository.Scopes, out scopeData))
                {
                    continue;
                }

                foreach (var importedRule in kvp.Value)
                {
                    LayerType type = importedRule.type;
                    uint layerId = importedRule.layerId;
                    string serializedRule = importedRule.serializedRule;

                    // A new parameter list is made for each rule; if the server module returns
                    // null, that rule is skipped.
                    var parameterList = serverModule.CreateParameterList();
                    if (parameterList == null)
                    {
                        continue;
                    }

                    // A temporary board clearance rule is filled from the serialized parameters,
                    // so the usual mapper can convert it into ClearanceData.
                    var clearanceRule = (IPCB_ClearanceMatrixConstraint)board.CreateRuleObject(TRuleKind.eRule_Clearance);
                    parameterList.SetState_FromString(serializedRule);
                    ((IPCB_PrimitiveSerialize)clearanceRule).ImportFromParameters(parameterList);
                    ClearanceData newImportedRule = (ClearanceData)PcbIntegrationMapper.CreateRule(RuleType.Clearance,
                        Repository.BoardInformation);
                    PcbIntegrationMapper.MapPcbRuleToData(clearanceRule, newImportedRule,
                        Repository.BoardInformation, Repository.Scopes, document);

                    ILayerData layerData = null;

                    // Chooses the layer for the rule. Example: a rule saved as (SignalLayer, 5,
                    // text) uses signal layer 5 when the board has it. Otherwise it uses a
                    // placeholder layer named "Unknown layer" that carries id 5, so the rule still
                    // has a layer.
                    switch (type)
                    {
                        case LayerType.AllLayers:
                            layerData = Repository.BoardInformation.GetPredefinedLayer(LayerType.AllLayers);
                            break;
                        case LayerType.MechanicalLayers:
                            layerData = Repository.BoardInformation.GetPredefinedLayer(LayerType.MechanicalLayers);
                            break;
                        case LayerType.SignalLayer:
                            if (!signalLayersByLayerId.TryGetValue(layerId, out layerData))
                            {
                                layerData = new LayerData(layerId, "Unknown layer", 0)
                                {
                                    LayerType = LayerType.SignalLayer, Data = new TV7_Layer() { ID = layerId }
                                };
                            }
                            break;
                        // Any other layer type throws, which ends the whole net-group import.
                        default:
                            throw new ArgumentOutOfRangeException($"Unknown layer type {type}");
                    }

                    // Only the ClearanceByTypeData cells of the imported matrix are flagged as
                    // overridden; values of other types are left as mapped.
                    foreach (ClearanceByTypeData clearanceByTypeData in newImportedRule.ClearanceByObjectTypeMatrix.Values.OfType<ClearanceByTypeData>())
                    {
                        clearanceByTypeData.IsOverridden = true;
                    }
                    Repository.ClearanceDomain.AddClearanceConstraint(document, netGroupData, scopeData, layerData, newImportedRule, Repository);
                }
            }
        }

        /// <summary>
        /// Replaces the document's room-instance-to-scope mapping with the one collected during
        /// scope import. Because the mapping is cleared first, rooms missing from hierarchyInfo
        /// lose their entry.
        /// </summary>
        private void ProcessRoomRules(IConstraintDocument document, IScopeHierarchyInfo hierarchyInfo)
        {
            Repository.Scopes.ClearRoomInstanceIdToScopes(document);
            foreach (var pair in hierarchyInfo.RoomInstanceIdToScope)
            {
                Repository.Scopes.AddRoomInstanceIdToScope(document, pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Adds an electrical rule to a pin-pair scope's existing constraint. Returns false for
        /// default-scope rules, for sources that are not pin pairs, and for pin pairs without a
        /// constraint.
        /// </summary>
        private bool TryAddElectricalPinPairRule(IConstraintDocument document, (ScopeParsingResult[] sources, 
            ScopeParsingResult[] targets) parsingResults, IRuleData ruleData, Dictionary<(ScopeType scopeType, bool 
            isTopLevelClass, string name), IScopeData> scopesMap)
        {
            if (BaseRuleImportExportService.IsDefaultScope(parsingResults, ruleData))
                return false;

            IScopeData scopeData = TryGetScopeData(parsingResults.sources, scopesMap);
            if (scopeData.ScopeType != ScopeType.PinPair)
                return false;

            // This method never creates the constraint; OnScopeImported creates one for each
            // pin-pair scope it receives.
            if (!document.ElectricalPinPairsConstraints.ContainsKey(scopeData))
                return false;

            IElectricalPinPairsConstraintData electricalPinPairsConstraint = document.ElectricalPinPairsConstraints[scopeData];
            Repository.ElectricalDomain.AddElectricalPinPairsRule(document, electricalPinPairsConstraint, ruleData);
            return true;
        }

        /// <summary>
        /// Scope import callback: creates an electrical pin-pair constraint for each pin-pair scope
        /// and ignores every other scope type.
        /// </summary>
        private void OnScopeImported(IConstraintDocument document, IScopeData scopeData, object source)
        {
            if (scopeData.ScopeType != ScopeType.PinPair)
                return;
            var electricalPinPairsConstraintData = (ElectricalPinPairsConstraintData)Repository.ElectricalDomain.CreateElectricalPinPairsConstraint(document, scopeData);
            // For a non-class pin pair, source is cast to IPCB_PinPair, and any other object
            // throws. The length is converted from board coordinates to mils and then scaled by
            // Length.Mil, so 1000 mils becomes a LengthValue of 1000 mil.
            if (!scopeData.IsClass)
            {
                var pinPair = (IPCB_PinPair)source;
                electricalPinPairsConstraintData.SignalLength = PcbHelper.CoordToMils(pinPair.GetState_Length()) * Length.Mil;
            }
        }

        /// <summary>
        /// For each requested scope type, collects the members of its predefined class entry. Types
        /// missing from the document, and types without a predefined class, add nothing.
        /// </summary>
        private List<IScopeData> GetScopes(IConstraintDocument document, params ScopeType[] scopeTypes)
        {
            var scopes = new List<IScopeData>();
            foreach (ScopeType scopeType in scopeTypes)
            {
                if (!document.Scopes.TryGetValue(scopeType, out IReadOnlyDictionary<IScopeData, 
                        IReadOnlyList<IScopeData>> classesMap))
                    continue;
                // If several entries are predefined classes, only the first is used. When none
                // match, FirstOrDefault gives a default pair whose Value is null.
                IReadOnlyList<IScopeData> objectScopes = classesMap.FirstOrDefault(kv => kv.Key.IsClass && kv.Key.IsPredefined).Value;
                if (objectScopes != null)
                    scopes.AddRange(objectScopes);
            }

            return scopes;
        }

        /// <summary>
        /// Sets routing topology to FromTo for every scope that has at least one constraint node
        /// with a from-to order id other than -1.
        /// </summary>
        private void UpdateTopologyBasedOnFromTo(IConstraintDocument document)
        {
            var electricalNetScopesWithFromTos = document.ScopeToConstraintNodes.Where(item => item.Value.Any(node => node.FromToOrderId != -1));
            foreach (var item in electricalNetScopesWithFromTos)
            {
                // The electrical nets constraint is reused if it exists and created otherwise.
                var electricalNetsConstraintData = document.ElectricalNetsConstraints.ContainsKey(item.Key)
                    ? document.ElectricalNetsConstraints[item.Key]
                    : Repository.ElectricalDomain.CreateElectricalNetsConstraint(document, item.Key);
                AddScopeIfMissing(document, item.Key);
                // An existing routing-topology rule is changed in place. Otherwise the default
                // nets constraint's rule is cloned, set to FromTo and added. If neither rule
                // exists, the scope gets no topology rule.
                if (electricalNetsConstraintData.RulesByTypeMap.TryGetValue(RuleType.RoutingTopology, out IRuleData ruleData) &&
                    ruleData is RoutingTopologyData routingTopologyData)
                {
                    routingTopologyData.Topology = RoutingTopologyType.FromTo;
                }
                else if (document.DefaultElectricalNetsConstraint.RulesByTypeMap.TryGetValue(RuleType.RoutingTopology,
                             out IRuleData defaultRuleData))
                {
                    RoutingTopologyData newRoutingTopology =
                        (RoutingTopologyData)Repository.Rules.CloneRule(defaultRuleData, false);
                    newRoutingTopology.Topology = RoutingTopologyType.FromTo;
                    Repository.ElectricalDomain.AddElectricalNetsRule(document, electricalNetsConstraintData, newRoutingTopology);
                }
            }
        }

        /// <summary>
        /// Picks the one pad whose daisy-chain style is start-first as the graph source. Example:
        /// keys {A: StartFirst, B: None, C: None} give A, while two start-first pads, or none, give
        /// null. A null graph also gives null.
        /// </summary>
        private IPCB_Pad3 GetGraphSource(Dictionary<IPCB_Pad3, HashSet<IPCB_Pad3>> fromToGraph)
        {
            IPCB_Pad3 graphSource = null;
            var fromToGraphKeys = fromToGraph?.Keys ?? Enumerable.Empty<IPCB_Pad3>();
            foreach (IPCB_Pad3 pad in fromToGraphKeys)
            {
                if (pad.GetState_DaisyChainStyle() != TDaisyChainStyle.eStartFirst)
                    continue;
                if (graphSource == null)
                {
                    graphSource = pad;
                    continue;
                }
                // A second start-first pad makes the source ambiguous, so the search stops and
                // returns null.
                graphSource = null;
                break;
            }

            return graphSource;
        }
        
        /// <summary>
        /// Sets fromToOrderId for pcbPad from its role. The ref value is left unchanged when the
        /// graph or the source is null or the pad is not a graph key. Otherwise heads get 1, tails
        /// and role-less pads get their hop count from pcbPad to the source, and any other role
        /// gets -1.
        /// </summary>
        private void CalculateOrderId(Dictionary<IPCB_Pad3, HashSet<IPCB_Pad3>> fromToGraph, IPCB_Pad3 pcbPad, IPCB_Pad3 graphSource, TConstraintFromToRole role, ref int fromToOrderId)
        {
            if (fromToGraph == null || graphSource == null || !fromToGraph.ContainsKey(pcbPad))
                return;
            fromToOrderId = -1;
            if (role == TConstraintFromToRole.eFromToRole_Head)
            {
                fromToOrderId = 1;
            }
            else if (role == TConstraintFromToRole.eFromToRole_Tail || role == TConstraintFromToRole.eFromToRole_None)
            {
                fromToOrderId = GetFromToOrderId(fromToGraph, pcbPad, graphSource);
            }
        }

        /// <summary>
        /// Reports whether a depth-first walk from the first key reaches as many pads as there are
        /// keys. Example: A→{B}, B→{A}, C→{} visits {A, B}, which is 2 pads against 3 keys, so the
        /// result is false.
        /// </summary>
        private bool IsGraphConnected(Dictionary<IPCB_Pad3, HashSet<IPCB_Pad3>> fromToGraph)
        {
            void GraphConnectedRecursive(Dictionary<IPCB_Pad3, HashSet<IPCB_Pad3>> graphFromTos,
                IPCB_Pad3 startNodeItem, HashSet<IPCB_Pad3> visitedItems)
            {
                // Each pad is marked before its neighbours are followed, so a cycle such as A→B→A
                // stops.
                visitedItems.Add(startNodeItem);

                foreach (IPCB_Pad3 adjacent in graphFromTos[startNodeItem])
                {
                    if (visitedItems.Contains(adjacent))
                        continue;
                    GraphConnectedRecursive(graphFromTos, adjacent, visitedItems);
                }
            }

            IPCB_Pad3 firstNode = fromToGraph?.Keys.FirstOrDefault();
            // A null or empty graph counts as not connected.
            if (firstNode == null)
                return false;
            HashSet<IPCB_Pad3> visitedPads = new HashSet<IPCB_Pad3>();
            GraphConnectedRecursive(fromToGraph, firstNode, visitedPads);
            return visitedPads.Count == fromToGraph.Keys.Count;
        }

        /// <summary>
        /// Start-first pads are heads; every other style, including none, is treated as a tail.
        /// </summary>
        private TConstraintFromToRole GetPadRole(IPCB_Pad3 pcbPad)
        {
            TDaisyChainStyle daisyChainStyle = pcbPad.GetState_DaisyChainStyle();
            if (daisyChainStyle != TDaisyChainStyle.eNone && daisyChainStyle == TDaisyChainStyle.eStartFirst)
            {
                return TConstraintFromToRole.eFromToRole_Head;
            }

            return TConstraintFromToRole.eFromToRole_Tail;
        }

        /// <summary>
        /// Finds the shortest path with every edge weighing 1, starting from pcbPad, which counts
        /// as 1, and returns the distance reached at graphSource. Example: P links to Q and Q links
        /// to source S, giving P=1, Q=2 and S=3, so the order id is 3.
        /// </summary>
        private int GetFromToOrderId(Dictionary<IPCB_Pad3, HashSet<IPCB_Pad3>> fromToGraph, IPCB_Pad3 pcbPad, IPCB_Pad3 graphSource)
        {
            var counter = 0;
            // Each queued entry carries its own counter value next to its distance, so two pads at
            // the same distance stay separate entries in the sorted set.
            var queue = new SortedSet<PadNode>
            {
                new PadNode(1, counter, pcbPad)
            };
            var distances = new Dictionary<IPCB_Pad3, int>
            {
                { pcbPad, 1 }
            };
            while (queue.Count > 0)
            {
                // The smallest entry is taken next, so pads are expanded in order of distance.
                var node = queue.Min();
                queue.Remove(node);
                var currentDistance = distances[node.Pad];
                foreach (var adjacent in fromToGraph[node.Pad])
                {
                    if (!distances.TryGetValue(adjacent, out var adjacentDistance))
                    {
                        adjacentDistance = int.MaxValue;
                    }

                    var newDistance = currentDistance + 1;
                    // A pad keeps its recorded distance unless a strictly shorter one is found.
                    if (adjacentDistance <= newDistance)
                        continue;
                    distances[adjacent] = newDistance;
                    queue.Add(new PadNode(newDistance, ++counter, adjacent));
                }
            }

            return distances[graphSource];
        }

        /// <summary>
        /// Adds a directed edge from fromPad to toPad and creates the neighbour set on first use.
        /// toPad does not become a key, and a repeated edge adds nothing to the set.
        /// </summary>
        private void AddGraphConnection(Dictionary<IPCB_Pad3, HashSet<IPCB_Pad3>> graph, IPCB_Pad3 fromPad, IPCB_Pad3 toPad)
        {
            if (!graph.TryGetValue(fromPad, out var neighbours)) { neighbours = new HashSet<IPCB_Pad3>(); graph[fromPad] = neighbours; }

            neighbours.Add(toPad);
        }

        /// <summary>
        /// Imports a board clearance rule as physical rules. Sources scoped to a room go to the
        /// room's physical constraint, and the method returns true. Otherwise each target scope
        /// from the mapper gets its rule, the default ObjectClass scope goes to the default
        /// physical constraint, and the method returns false.
        /// </summary>
        private bool TryAddPhysicalClearanceRules(IConstraintDocument document, (ScopeParsingResult[] sources, 
            ScopeParsingResult[] targets) parsingResults, IPCB_Rule pcbRule, Dictionary<(ScopeType scopeType, bool 
            isTopLevelClass, string name), IScopeData> scopesMap)
        {
            // Only the first source's group kind decides whether the room path is taken.
            if (parsingResults.sources[0].ScopeGroup.Kind == ScopeParsingType.Room)
            {
                AddSameNetClearanceForRoom(document, parsingResults, pcbRule, scopesMap);
                return true;
            }

            IScopeData defaultScope = Repository.Scopes.GetDefaultScope(ScopeType.ObjectClass);
            var targetScopesToRules = PcbIntegrationMapper.GetPhysicalClearanceRules(document, pcbRule, Repository);
            foreach (var item in targetScopesToRules)
            {
                IScopeData scopeData = item.Key;
                IRuleData importedRuleData = item.Value;
                // ScopeData's own Equals decides whether the target is the default scope.
                if (Equals(scopeData, defaultScope))
                {
                    Repository.PhysicalDomain.AddDefaultPhysicalRule(document, importedRuleData);
                }
                else
                {
                    IPhysicalConstraintData physicalConstraintData = document.PhysicalConstraints.ContainsKey(scopeData)
                        ? document.PhysicalConstraints[scopeData]
                        : Repository.PhysicalDomain.CreatePhysicalConstraint(document, scopeData);
                    // The first rule of a given type on a scope is kept; later rules of that type
                    // are ignored.
                    if (!physicalConstraintData.RulesByTypeMap.ContainsKey(importedRuleData.RuleType))
                    {
                        Repository.PhysicalDomain.AddPhysicalRule(document, physicalConstraintData, importedRuleData);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Adds one clearance rule to the room's physical constraint and creates that constraint on
        /// first use.
        /// </summary>
        private void AddSameNetClearanceForRoom(IConstraintDocument document,
            (ScopeParsingResult[] sources, ScopeParsingResult[] targets) parsingResults,
            IPCB_Rule pcbRule,
            Dictionary<(ScopeType scopeType, bool isTopLevelClass, string name), IScopeData> scopesMap)
        {
            ILayerData defaultLayer = Repository.BoardInformation.GetPredefinedLayer(LayerType.AllLayers);
            Dictionary<IPCB_LayerObject, ILayerData> layersMap = PcbIntegrationMapper.GetLayersMap(pcbRule.GetState_Board(), Repository.BoardInformation);
            IScopeData roomScopeData = TryGetScopeData(parsingResults.sources, scopesMap);
            // The net scope picks the rule kind: a different-nets-only rule becomes a physical
            // clearance rule, and any other net scope becomes a same-net clearance rule. Both
            // paths cast the board rule to a clearance constraint.
            IRuleData clearanceRule = pcbRule.GetState_NetScope() == RT_PCB.TNetScope.eNetScope_DifferentNetsOnly 
                ? PcbIntegrationMapper.CreatePhysicalClearanceRule((IPCB_ClearanceConstraint)pcbRule, Repository.BoardInformation, defaultLayer, layersMap) 
                : PcbIntegrationMapper.CreateSameNetClearanceRule((IPCB_ClearanceConstraint)pcbRule, Repository.BoardInformation, defaultLayer, layersMap);
            IPhysicalConstraintData physicalConstraintData = document.PhysicalConstraints.ContainsKey(roomScopeData)
                ? document.PhysicalConstraints[roomScopeData]
                : Repository.PhysicalDomain.CreatePhysicalConstraint(document, roomScopeData);
            // An existing rule of the same type on the room is kept.
            if (!physicalConstraintData.RulesByTypeMap.ContainsKey(clearanceRule.RuleType))
            {
                Repository.PhysicalDomain.AddPhysicalRule(document, physicalConstraintData, clearanceRule);
            }
        }

        /// <summary>
        /// Adds an electrical rule to the default or a differential-pair constraint, and returns
        /// true only when the rule was actually added.
        /// </summary>
        private bool TryAddElectricalDiffPairRule(IConstraintDocument document, (ScopeParsingResult[] sources,
            ScopeParsingResult[] targets) parsingResults, IRuleData ruleData, Dictionary<(ScopeType scopeType, 
            bool isTopLevelClass, string name), IScopeData> scopesMap)
        {
            // A matched-lengths rule that is not flagged as within the diff pair is refused here.
            if (ruleData is IMatchedLengthsData { WithinDiffPairLength: false })
                return false;

            // For a default-scope rule, a null default constraint or a missing rule type both lead
            // to adding the rule; an existing rule of the same type leads to false.
            if (BaseRuleImportExportService.IsDefaultScope(parsingResults, ruleData))
            {
                if (document.DefaultElectricalDiffPairsConstraint == null)
                {
                    Repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(document, ruleData);
                    return true;
                }

                if (!document.DefaultElectricalDiffPairsConstraint.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    Repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(document, ruleData);
                    return true;
                }
            }
            else
            {
                IScopeData scopeData = TryGetScopeData(parsingResults.sources, scopesMap);
                // Sources that are not differential pairs are refused before any constraint is
                // created.
                if (scopeData.ScopeType != ScopeType.DifferentialPair)
                    return false;

                IElectricalDiffPairsConstraintData
                    electricalDiffPairsConstraintData;

                if (document.ElectricalDiffPairsConstraints.ContainsKey(scopeData))
                    electricalDiffPairsConstraintData = document.ElectricalDiffPairsConstraints[scopeData];
                else
                    electricalDiffPairsConstraintData = Repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(document, scopeData);

                // A scope flagged as missing is registered in the document before the rule is
                // added.
                AddScopeIfMissing(document, scopeData);

                if (!electricalDiffPairsConstraintData.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    Repository.ElectricalDomain.AddElectricalDiffPairsRule(document, electricalDiffPairsConstraintData, ruleData);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Follows the same steps as the diff-pair variant, for net and xNet scopes. Default rules
        /// go to the default nets constraint, scoped rules go to a per-scope constraint created on
        /// demand, and the first rule of each type is kept.
        /// </summary>
        private bool TryAddElectricalNetRule(IConstraintDocument document, (ScopeParsingResult[] sources,
            ScopeParsingResult[] targets) parsingResults, IRuleData ruleData, 
            Dictionary<(ScopeType scopeType, bool isTopLevelClass, string name), IScopeData> scopesMap)
        {
            if (BaseRuleImportExportService.IsDefaultScope(parsingResults, ruleData))
            {
                if (document.DefaultElectricalNetsConstraint == null)
                {
                    Repository.ElectricalDomain.AddDefaultElectricalNetsRule(document, ruleData);
                    return true;
                }

                if (!document.DefaultElectricalNetsConstraint.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    Repository.ElectricalDomain.AddDefaultElectricalNetsRule(document, ruleData);
                    return true;
                }
            }
            else
            {
                IScopeData scopeData = TryGetScopeData(parsingResults.sources, scopesMap);
                // Any other source type is refused, and nothing is created for it.
                if (scopeData.ScopeType != ScopeType.Net && scopeData.ScopeType != ScopeType.Xnet)
                {
                    return false;
                }
                IElectricalNetsConstraintData electricalNetsConstraintData = document.ElectricalNetsConstraints.ContainsKey(scopeData) 
                    ? document.ElectricalNetsConstraints[scopeData]
                    : Repository.ElectricalDomain.CreateElectricalNetsConstraint(document, scopeData);

                AddScopeIfMissing(document, scopeData);

                if (!electricalNetsConstraintData.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    Repository.ElectricalDomain.AddElectricalNetsRule(document, electricalNetsConstraintData, ruleData);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Follows the same steps for physical rules, but accepts a resolved scope of any type.
        /// </summary>
        private bool TryAddPhysicalRule(IConstraintDocument document, (ScopeParsingResult[] sources, 
            ScopeParsingResult[] targets) parsingResults, IRuleData ruleData, 
            Dictionary<(ScopeType scopeType, bool isTopLevelClass, string name), IScopeData> scopesMap)
        {
            if (BaseRuleImportExportService.IsDefaultScope(parsingResults, ruleData))
            {
                if (document.DefaultPhysicalConstraint == null)
                {
                    Repository.PhysicalDomain.AddDefaultPhysicalRule(document, ruleData);
                    return true;
                }

                if (!document.DefaultPhysicalConstraint.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    Repository.PhysicalDomain.AddDefaultPhysicalRule(document, ruleData);
                    return true;
                }
            }
            else
            {
                IScopeData scopeData = TryGetScopeData(parsingResults.sources, scopesMap);
                IPhysicalConstraintData physicalConstraintData = 
                    document.PhysicalConstraints.ContainsKey(scopeData) 
                        ? document.PhysicalConstraints[scopeData]
                        : Repository.PhysicalDomain.CreatePhysicalConstraint(document, scopeData);

                AddScopeIfMissing(document, scopeData);

                if (!physicalConstraintData.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    Repository.PhysicalDomain.AddPhysicalRule(document, physicalConstraintData, ruleData);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Registers a scope that is flagged as missing and not yet listed under its type. Class
        /// scopes are added as classes, and other scopes are added as members with no class.
        /// </summary>
        private void AddScopeIfMissing(IConstraintDocument document, IScopeData scope)
        {
            if (!scope.IsMissing)
                return;

            // Contains uses the list's default equality, so an equal scope already in the list
            // prevents a duplicate.
            if (document.ScopesByType.TryGetValue(scope.ScopeType, out IReadOnlyList<IScopeData> scopeDatas) 
                && scopeDatas.Contains(scope))
                return;
            if (scope.IsClass)
            {
                Repository.Scopes.AddScopeToClass(document, null, scope);
            }
            else
            {
                Repository.Scopes.AddScopeToClass(document, scope, null);
            }
        }

        /// <summary>
        /// If the source is attached, the rule is added as an advanced rule. Otherwise the board
        /// rule is mapped as a clearance matrix into a new ClearanceMatrixData tagged with the
        /// board rule's unique id.
        /// </summary>
        private void TryUseAsClearanceConstraintSource(IConstraintDocument document, bool isSourceAttached, IRuleData ruleData, IPCB_Rule rule)
        {
            if (isSourceAttached)
            {
                AddAdvancedRule(document, ruleData);
            }
            else
            {
                PcbIntegrationMapper.MapClearanceMatrixData(rule as IPCB_ClearanceMatrixConstraint,
                    new ClearanceMatrixData { UniqueId = rule.GetState_UniqueId() },
                    Repository.BoardInformation, Repository.Scopes, document);
            }
        }

        /// <summary>
        /// Fills the default constraints with new default rules for each required kind they lack,
        /// covering physical, electrical nets, electrical diff-pair and clearance rules. Existing
        /// rules are never replaced; only missing types are added.
        /// </summary>
        private void AddMissingDefaultRules(IConstraintDocument document)
        {
            // Board rule kinds are converted to rule types and back, so that only kinds in the
            // required set are considered.
            foreach (RuleType ruleType in RT_PCB.Consts.cPhysicalRuleKinds.Select(pcbRule => Helpers.RuleTypeHelper.ToRuleType(pcbRule)))
            {
                if (PcbHelper.RequiredDefaultRuleKinds.Contains(Helpers.RuleTypeHelper.ToRuleKind(ruleType)))
                {
                    // The comparison with != true also covers a null default constraint, because
                    // ?. then yields null.
                    if (document.DefaultPhysicalConstraint?.RulesByTypeMap.ContainsKey(ruleType) != true)
                    {
                        IRuleData ruleData = Repository.Rules.CreateDefaultRule(ruleType, document);
                        Repository.PhysicalDomain.AddDefaultPhysicalRule(document, ruleData);
                    }
                }
            }
            foreach (RuleType ruleType in RT_PCB.Consts.cElectricalNetsRuleKinds.Select(pcbRule => Helpers.RuleTypeHelper.ToRuleType(pcbRule)))
            {
                if (PcbHelper.RequiredDefaultRuleKinds.Contains(Helpers.RuleTypeHelper.ToRuleKind(ruleType)))
                {
                    if (document.DefaultElectricalNetsConstraint?.RulesByTypeMap.ContainsKey(ruleType) != true)
                    {
                        IRuleData ruleData = Repository.Rules.CreateDefaultRule(ruleType, document);
                        Repository.ElectricalDomain.AddDefaultElectricalNetsRule(document, ruleData);
                    }
                }
            }
            foreach (RuleType ruleType in RT_PCB.Consts.cElectricalDiffPairsRuleKinds.Select(pcbRule => Helpers.RuleTypeHelper.ToRuleType(pcbRule)))
            {
                if (PcbHelper.RequiredDefaultRuleKinds.Contains(Helpers.RuleTypeHelper.ToRuleKind(ruleType)))
                {
                    if (document.DefaultElectricalDiffPairsConstraint?.RulesByTypeMap.ContainsKey(ruleType) != true)
                    {
                        IRuleData ruleData = Repository.Rules.CreateDefaultRule(ruleType, document);
                        Repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(document, ruleData);
                    }
                }
            }
            {
                // Clearance is checked across every scope pairing of the default clearance
                // constraint, because its rules sit in a nested map rather than in a by-type map.
                RuleType ruleType = RuleType.Clearance;
                if (PcbHelper.RequiredDefaultRuleKinds.Contains(Helpers.RuleTypeHelper.ToRuleKind(ruleType)))
                {
                    if (document.DefaultClearanceConstraint == null || !document.DefaultClearanceConstraint.ScopesToClearanceRulesMap.Any(el => el.Value.Values.Any(rule => rule.RuleType == ruleType)))
                    {
                        IRuleData ruleData = Repository.Rules.CreateDefaultRule(ruleType, document);
                        Repository.ClearanceDomain.AddDefaultClearanceRule(document, ruleData, Repository);
                    }
                }
            }
        }

        /// <summary>
        /// When the rule's id was advanced in the stored document, the rule is added as advanced
        /// and true is returned; the id lookup ignores case.
        /// </summary>
        private bool IsStoredAsAdvancedRule(IConstraintDocument document, HashSet<string> advancedIdsHashSet, string ruleId, IRuleData ruleData)
        {
            if (!advancedIdsHashSet.Contains(ruleId))
                return false;
            AddAdvancedRule(document, ruleData);
            return true;
        }

        /// <summary>
        /// Collects the ids of all rules marked advanced in the stored document, compared without
        /// regard to case. The set is empty when there is no stored document.
        /// </summary>
        private HashSet<string> GetAdvancedRulesIdsSet(IConstraintDocument storedDocument)
        {
            var advancedRulesIdsHashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (storedDocument == null) return advancedRulesIdsHashSet;

            foreach (IRuleData ruleData in storedDocument.RulesByTypesMap.SelectMany(x => x.Value).Where(x => x.IsAdvanced))
            {
                advancedRulesIdsHashSet.Add(ruleData.UniqueId);
            }

            return advancedRulesIdsHashSet;
        }

        /// <summary>
        /// Deserializes the document the board saved earlier. Returns null when there is no data,
        /// and also when deserialization fails, in which case the error is logged.
        /// </summary>
        private IConstraintDocument LoadStoredConstraintDocument(IPCB_Board4 board)
        {
            // GetSavedData runs outside the try block, so a board without IPCB_BoardEx throws to
            // the caller instead of being logged.
            string savedData = GetSavedData(board);
            if (string.IsNullOrEmpty(savedData))
                return null;
            try
            {
                // A leading UTF-8 byte order mark is removed before the text is encoded back to
                // UTF-8 bytes for the serializer stream.
                string cleaned = SerializationHelper.RemoveUtf8Bom(savedData);
                using var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(cleaned));
                return _serializer.Deserialize(stream);
            }
            catch (Exception exception)
            {
                Contracts.Logger.Error(exception);
            }

            return null;
        }

        /// <summary>
        /// Copies the stored expression scopes, constraint sets and clearance filters into the
        /// document, and then restores which constraint set each constraint was assigned. Links are
        /// restored last, after all sets have been added.
        /// </summary>
        private void ImportStoredDocumentData(IConstraintDocument document, IConstraintDocument savedDocument)
        {
            if (savedDocument == null)
                return;

            // The values are copied into an array once, so the same scopes feed both the add call
            // and the replacement pass.
            IExpressionScopeData[] expressionScopes = [.. savedDocument.ExpressionScopes.Values];
            Repository.CustomExpressions.AddExpressionScopes(document, expressionScopes);
            // User-defined expression scopes that are not the default are then replaced by their
            // linked scopes in the document.
            CollectionHelper.ForEach(expressionScopes.Where(scope => !scope.IsDefault && scope.IsUserDefined), scope => 
                Repository.Scopes.ReplaceScopeToLinkedScope(document, scope));

            Repository.ClearanceDomain.AddClearanceConstraintSets(document, savedDocument.ClearanceConstraintSets);
            Repository.ClearanceDomain.AddClearanceFilters(document, savedDocument.ClearanceFilters);

            Repository.PhysicalDomain.AddPhysicalConstraintSets(document, savedDocument.PhysicalConstraintSets);

            Repository.ElectricalDomain.AddElectricalNetsConstraintSets(document, savedDocument.ElectricalNetsConstraintSets);
            Repository.ElectricalDomain.AddElectricalDiffPairsConstraintSets(document, savedDocument.ElectricalDiffPairsConstraintSets);

            RestoreConstraintSetsLinks(document, savedDocument);
        }

        private void RestoreConstraintSetsLinks(IConstraintDocument document, IConstraintDocument savedDocument)
        {
            RestoreClearanceConstraintSetLinks(document, savedDocument);
            RestorePhysicalConstraintSetLinks(document, savedDocument);
            RestoreElectricalNetsConstraintSetLinks(document, savedDocument);
            RestoreElectricalDiffPairsConstraintSetLinks(document, savedDocument);
        }

        /// <summary>
        /// Looks up a constraint by exact key and, failing that, by a key that is equal when
        /// identity is ignored; it also serves net and physical constraints. The fallback casts
        /// every key to ScopeData.
        /// </summary>
        private bool FindDiffPairConstraint<T>(IReadOnlyDictionary<IScopeData, T> diffPairsConstraints, IScopeData key, out T value)
        {
            if (diffPairsConstraints.TryGetValue(key, out value))
                return true;
            value = diffPairsConstraints.FirstOrDefault(el => ((ScopeData)el.Key).EqualsOrIgnoreIdentity(key)).Value;
            return value != null;
        }

        /// <summary>
        /// Copies assigned constraint sets from the stored diff-pair constraints onto the matching
        /// ones in the document; stored constraints with no match are skipped.
        /// </summary>
        private void RestoreElectricalDiffPairsConstraintSetLinks(IConstraintDocument document, IConstraintDocument savedDocument)
        {
            // Whenever the stored default is non-null, the document's default must be a concrete
            // ElectricalDiffPairsConstraintData for this cast.
            if (savedDocument.DefaultElectricalDiffPairsConstraint != null)
                ((ElectricalDiffPairsConstraintData)document.DefaultElectricalDiffPairsConstraint).AssignedConstraint = savedDocument.DefaultElectricalDiffPairsConstraint.AssignedConstraint;

            foreach (var item in savedDocument.ElectricalDiffPairsConstraints)
            {
                if (!FindDiffPairConstraint(document.ElectricalDiffPairsConstraints, item.Key, out IElectricalDiffPairsConstraintData electricalDiffPairsConstraintData))
                    continue;
                ((ElectricalDiffPairsConstraintData)electricalDiffPairsConstraintData).AssignedConstraint = item.Value.AssignedConstraint;
            }
        }

        /// <summary>
        /// Follows the same steps for electrical nets constraints, using the same key lookup with
        /// its identity-ignoring fallback.
        /// </summary>
        private void RestoreElectricalNetsConstraintSetLinks(IConstraintDocument document, IConstraintDocument savedDocument)
        {
            if (savedDocument.DefaultElectricalNetsConstraint != null)
                ((ElectricalNetsConstraintData)document.DefaultElectricalNetsConstraint).AssignedConstraint = savedDocument.DefaultElectricalNetsConstraint.AssignedConstraint;

            foreach (var item in savedDocument.ElectricalNetsConstraints)
            {
                if (!FindDiffPairConstraint(document.ElectricalNetsConstraints, item.Key, out IElectricalNetsConstraintData electricalNetsConstraintData))
                    continue;
                ((ElectricalNetsConstraintData)electricalNetsConstraintData).AssignedConstraint = item.Value.AssignedConstraint;
            }
        }

        /// <summary>
        /// Follows the same steps for physical constraints and their default.
        /// </summary>
        private void RestorePhysicalConstraintSetLinks(IConstraintDocument document, IConstraintDocument savedDocument)
        {
            if (savedDocument.DefaultPhysicalConstraint != null)
                ((PhysicalConstraintData)document.DefaultPhysicalConstraint).AssignedConstraint = savedDocument.DefaultPhysicalConstraint.AssignedConstraint;

            foreach (var item in savedDocument.PhysicalConstraints)
            {
                if (!FindDiffPairConstraint(document.PhysicalConstraints, item.Key, out IPhysicalConstraintData physicalConstraintData))
                    continue;
                ((PhysicalConstraintData)physicalConstraintData).AssignedConstraint = item.Value.AssignedConstraint;
            }
        }

        /// <summary>
        /// Restores clearance constraint-set assignments. Constraints and assigned scopes are
        /// matched with AreScopeDataEquivalent, so scopes with new identities still match.
        /// </summary>
        private void RestoreClearanceConstraintSetLinks(IConstraintDocument document, IConstraintDocument savedDocument)
        {
            foreach (KeyValuePair<IScopeData, IClearanceConstraintData> clearanceConstraintMap in savedDocument.ClearanceConstraints)
            {
                // When nothing matches, FirstOrDefault on key-value pairs returns a default pair
                // whose Value is null, and the next check catches it.
                KeyValuePair<IScopeData, IClearanceConstraintData> map = document.ClearanceConstraints.FirstOrDefault(x => AreScopeDataEquivalent(x.Key, clearanceConstraintMap.Key));
                if (map.Value != null)
                {
                    var clearanceConstraint = (ClearanceConstraintData)map.Value;
                    foreach (KeyValuePair<IScopeData, IClearanceConstraintSetData> constraintSetMap in clearanceConstraintMap.Value.AssignedConstraintsSets)
                    {
                        // Any ObjectClass assignment is remapped to the default ObjectClass scope,
                        // whatever the stored scope's name was.
                        if (constraintSetMap.Key.ScopeType == ScopeType.ObjectClass)
                        {
                            IScopeData scopeData = Repository.Scopes.GetDefaultScope(ScopeType.ObjectClass);
                            clearanceConstraint.AssignedConstraintsSets.Add(scopeData, constraintSetMap.Value);
                            continue;
                        }
                        // Assignments are dropped for scope types the document has no list for,
                        // and for scopes no longer present.
                        if (!document.ScopesByType.ContainsKey(constraintSetMap.Key.ScopeType)) 
                            continue;
                        IScopeData foundScope = document.ScopesByType[constraintSetMap.Key.ScopeType].FirstOrDefault(x => AreScopeDataEquivalent(x, constraintSetMap.Key));
                        if (foundScope != null)
                        {
                            clearanceConstraint.AssignedConstraintsSets.Add(foundScope, constraintSetMap.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares type, name, class, predefined and deleted flags and ignores identity, so two
        /// net scopes both named N1 with equal flags count as the same.
        /// </summary>
        private static bool AreScopeDataEquivalent(IScopeData sd, IScopeData other)
        {
            return sd.ScopeType == other.ScopeType && sd.Name == other.Name && sd.IsClass == other.IsClass && sd.IsPredefined == other.IsPredefined && sd.IsDeleted == other.IsDeleted;
        }

        /// <summary>
        /// Public entry point. A board object of any other type becomes null through the as cast.
        /// </summary>
        public IScopeHierarchyInfo ImportScopesHierarchy(object board, Action<IScopeData, object> importCallback = null)
        {
            return ImportScopesHierarchyImpl(board as IPCB_Board4, importCallback);
        }

        /// <summary>
        /// Order matters: pin pairs come before classes because signal classes resolve pin-pair
        /// members by name, and the xNet step needs both the class maps and the object maps.
        /// </summary>
        private IScopeHierarchyInfo ImportScopesHierarchyImpl(IPCB_Board4 board, Action<IScopeData, object> importCallback = null)
        {
            var scopeHierarchyInfo = new ScopeHierarchyInfo();
            ImportRooms(board, scopeHierarchyInfo);
            Dictionary<string, IScopeData> pinPairByName = ImportPinPairs(board, scopeHierarchyInfo, importCallback);
            Dictionary<ScopeType, Dictionary<IPCB_ObjectClass2, IScopeData>> xnetAndSignalClassesScopesMap =
                ImportClasses(board, scopeHierarchyInfo.Scopes, pinPairByName, importCallback);
            Dictionary<ScopeType, Dictionary<IPCB_Primitive, IScopeData>> objectsByTypeMap =
                ImportObjects(board, scopeHierarchyInfo, xnetAndSignalClassesScopesMap, importCallback);
            // Without an xNet class map, the xNet hierarchy step is skipped.
            if (xnetAndSignalClassesScopesMap.TryGetValue(ScopeType.Xnet, out var xnetScopesMap))
            {
                ImportXnetHierarchy(scopeHierarchyInfo, xnetScopesMap, objectsByTypeMap);
            }

            return scopeHierarchyInfo;
        }

        /// <summary>
        /// Links xNet classes to the xNet classes they contain and to the net scopes they contain.
        /// </summary>
        private void ImportXnetHierarchy(ScopeHierarchyInfo hierarchyInfo, Dictionary<IPCB_ObjectClass2, IScopeData> xnetScopesMap, Dictionary<ScopeType, Dictionary<IPCB_Primitive, IScopeData>> objectsByTypeMap)
        {
            if (!hierarchyInfo.Scopes.ContainsKey(ScopeType.Xnet))
                return;
            var xnetScopes = new Dictionary<IPCB_ObjectClass2, IScopeData>();
            var primitivesXnetScopes = new Dictionary<IPCB_ObjectClass2, IScopeData>();
            // Net object scopes are the candidates for membership; an empty map is used when no
            // net objects were imported.
            Dictionary<IPCB_Primitive, IScopeData> objectsScopesMap = objectsByTypeMap.ContainsKey(ScopeType.Net)
                ? objectsByTypeMap[ScopeType.Net]
                : new Dictionary<IPCB_Primitive, IScopeData>();
            foreach (var item in xnetScopesMap)
            {
                // Classes are split by member kind: those whose member kind is primitive go to
                // xnetScopes, and the rest go to primitivesXnetScopes. Both maps are used under
                // these names below.
                if (item.Key.GetState_MemberKind() == TClassMemberKind.eClassMember_Primitive)
                {
                    xnetScopes.Add(item.Key, item.Value);
                    continue;
                }

                primitivesXnetScopes.Add(item.Key, item.Value);
            }

            IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>> xnetScopeDatas = hierarchyInfo.Scopes[ScopeType.Xnet];
            foreach (var pcbXnetItem in xnetScopes)
            {
                // Classes that are not predefined and have no members are skipped; predefined
                // classes are always checked.
                if (!pcbXnetItem.Value.IsPredefined && pcbXnetItem.Key.GetState_MembersCount() <= 0)
                    continue;
                foreach (var primitiveXnetItem in primitivesXnetScopes)
                {
                    // Each class from the other map that is a member of this class is added to
                    // this class's dependent list in the hierarchy; classes without a list there
                    // are skipped.
                    if (!CollectionHelper.TryGetValueOfSpecificType(xnetScopeDatas, pcbXnetItem.Value, 
                            out List<IScopeData> dependentItems) || !pcbXnetItem.Key.IsMember_IPCB_ObjectClass2(primitiveXnetItem.Key))
                        continue;
                    dependentItems.Add(primitiveXnetItem.Value);
                }
            }

            // For each class with members, the net scopes it contains are listed under
            // XNetToScopes, and the list is created on first use.
            foreach (var primitiveXnetItem in primitivesXnetScopes)
            {
                if (primitiveXnetItem.Key.GetState_MembersCount() <= 0)
                    continue;
                foreach (var objectScopeMap in objectsScopesMap)
                {
                    if (!primitiveXnetItem.Key.IsMember_IPCB_ObjectClass2(objectScopeMap.Key))
                        continue;

                    if (!hierarchyInfo.XNetToScopes.TryGetValue(primitiveXnetItem.Value,
                            out IReadOnlyList<IScopeData> attachedScopes))
                    {
                        attachedScopes = new List<IScopeData>();
                        hierarchyInfo.XNetToScopes.Add(primitiveXnetItem.Value, attachedScopes);
                    }

                    ((List<IScopeData>)attachedScopes).Add(objectScopeMap.Value);
                }
            }
        }

        /// <summary>
        /// Creates one scope per distinct pin-pair name, records the pin pair's component scopes,
        /// and reports each new scope to the callback with the board pin pair as the source.
        /// Returns the name-to-scope map that classes later use to resolve members.
        /// </summary>
        private Dictionary<string, IScopeData> ImportPinPairs(IPCB_Board4 board, ScopeHierarchyInfo hierarchyInfo, Action<IScopeData, object> importCallback = null)
        {
            var pinPairByName = new Dictionary<string, IScopeData>();
            IPCB_PinPairsManager pinPairsManager = board.GetState_PinPairsManager();
            var pinPairsCount = pinPairsManager.GetState_PinPairsCount();
            for (var i = 0; i < pinPairsCount; i++)
            {
                IPCB_PinPair pcbPinPair = pinPairsManager.GetState_PinPairs(i);
                var physicalPinPairName = pcbPinPair.GetState_Name();
                // The first pin pair with a given name is kept; later pin pairs with that name are
                // neither recorded nor reported.
                if (pinPairByName.ContainsKey(physicalPinPairName))
                    continue;

                // The name also fills the identity slot, so pin-pair scopes are identified by
                // name.
                var pinPairScopeData = new ScopeData(ScopeType.PinPair, physicalPinPairName,
                    physicalPinPairName, false, false, false);
                pinPairByName.Add(physicalPinPairName, pinPairScopeData);
                int primitivesCount = pcbPinPair.GetState_PrimitivesCount();
                hierarchyInfo.PinPairToScopes.Add(pinPairScopeData, CreatePinPairScopes(primitivesCount, pcbPinPair));
                importCallback?.Invoke(pinPairScopeData, pcbPinPair);
            }
            // The PinPair scope type is registered with an empty class map.
            var scopesMap = new Dictionary<IScopeData, IReadOnlyList<IScopeData>>();
            hierarchyInfo.Scopes.Add(ScopeType.PinPair, scopesMap);
            return pinPairByName;
        }

        /// <summary>
        /// Builds component scopes that describe a pin pair's primitives. Null primitives, and
        /// objects other than pads and components, are skipped.
        /// </summary>
        private List<IScopeData> CreatePinPairScopes(int pinPairPrimitiveCount, IPCB_PinPair pinPair)
        {
            var pcbPrimitivesWithComponents = new List<IScopeData>();
            for (int i = 0; i < pinPairPrimitiveCount; i++)
            {
                IPCB_Primitive primitive = pinPair.GetPrimitives(i);
                if (primitive == null)
                    continue;
                TObjectId objectId = primitive.GetState_ObjectID();
                if (objectId == TObjectId.ePadObject)
                {
                    if (primitive is IPCB_Pad3 pad3)
                    {
                        // A marker scope named SOURCE_PIN_PAIR is added only when the first
                        // primitive is a start-first pad.
                        if (i == 0 && pad3.GetState_DaisyChainStyle() == TDaisyChainStyle.eStartFirst)
                        {
                            pcbPrimitivesWithComponents.Add(new ScopeData(ScopeType.Component, "SOURCE_PIN_PAIR",
                                "SOURCE_PIN_PAIR", false, false, false));
                        }

                        // A pad on a component becomes "<component unique id>-<pad name>", so id
                        // ABC with pad 3 gives "ABC-3". A pad without a component adds nothing
                        // beyond the possible marker.
                        if (pad3.GetState_Component() is { } pcbComponent)
                        {
                            var parent = pcbComponent.GetState_UniqueId();
                            var name = parent + "-" + pad3.GetState_Name();
                            pcbPrimitivesWithComponents.Add(new ScopeData(ScopeType.Component, name, name,
                                false, false, false));
                        }
                    }
                }
                else if (objectId == TObjectId.eComponentObject)
                {
                    // A component primitive is named by its unique id alone.
                    if (primitive is IPCB_Component pcbComponent)
                    {
                        string name = pcbComponent.GetState_UniqueId();
                        pcbPrimitivesWithComponents.Add(new ScopeData(ScopeType.Component, name, name,
                            false, false, false));
                    }
                }
            }

            return pcbPrimitivesWithComponents;
        }

        /// <summary>
        /// Adds the pin-pair scopes that belong to a signal class to classScopes.
        /// </summary>
        private void FillSignalClassToPinPairs(IPCB_ObjectClass2 objectClass, ICollection<IScopeData> classScopes, 
            IReadOnlyDictionary<string, IScopeData> pinPairByNameMap)
        {
            // A superclass takes every pin-pair scope that is not a class, before its own member
            // names are added.
            if (objectClass.GetState_SuperClass())
            {
                foreach (var pair in pinPairByNameMap.Values)
                {
                    if (pair.IsClass)
                        continue;
                    classScopes.Add(pair);
                }
            }

            // Member names found in the map are added; unknown names are skipped.
            int membersCount = objectClass.GetState_MembersCount();
            for (int i = 0; i < membersCount; i++)
            {
                var pcbPinPairName = objectClass.GetState_MemberName(i);

                if (pinPairByNameMap.TryGetValue(pcbPinPairName, out var pinPairScopeData))
                    classScopes.Add(pinPairScopeData);
            }
        }

        /// <summary>
        /// Creates a class scope with a new GUID as its identity and the board object's identity as
        /// DomainIdentity. The type's class map is created on first use. Only top-level classes are
        /// registered in it, with an empty member list; other classes are only returned.
        /// </summary>
        private IScopeData AddClassScope(Dictionary<ScopeType, IReadOnlyDictionary<IScopeData,
            IReadOnlyList<IScopeData>>> scopes, ScopeType scopeType, string identity, string name, 
            bool isPredefined, bool isTopLevelClass = true)
        {
            var scopeData = new ScopeData(scopeType, Guid.NewGuid().ToString(), name, isTopLevelClass, isPredefined,
                false) { DomainIdentity = identity };
            if (!scopes.ContainsKey(scopeType))
                scopes.Add(scopeType, new Dictionary<IScopeData, IReadOnlyList<IScopeData>>());
            if (isTopLevelClass)
            {
                ((Dictionary<IScopeData, IReadOnlyList<IScopeData>>)scopes[scopeType]).Add(scopeData, new List<IScopeData>());
            }
            return scopeData;
        }

        /// <summary>
        /// Reads a differential pair's name and identity and builds net scopes for its negative and
        /// positive nets, adding each to dependentItems and diffPairScopes. A missing net is
        /// skipped. diffPairScopes must not already hold a Negative or Positive key, because Add
        /// throws on a duplicate key.
        /// </summary>
        private ScopeType GetDiffPairPrimitiveProperties(IPCB_DifferentialPair pair, List<ScopeData> dependentItems, 
            Dictionary<DiffPairNetType, IScopeData> diffPairScopes, out bool isScopeRecognized, out string name, out string identity)
        {
            var scopeType = ScopeType.DifferentialPair;
            isScopeRecognized = true;
            name = pair.GetState_Name();
            identity = pair.GetState_UniqueId();
            IPCB_Net negativeNet = pair.GetState_NegativeNet();
            if (negativeNet != null)
            {
                var negativeNetIdentity = negativeNet.GetState_UniqueId();
                var negativeNetName = negativeNet.GetState_Name();
                var scopeData = new ScopeData(ScopeType.Net, negativeNetName, negativeNetName, false, false, false) { DomainIdentity = negativeNetIdentity };
                dependentItems.Add(scopeData);
                diffPairScopes.Add(DiffPairNetType.Negative, scopeData);
            }

            IPCB_Net positiveNet = pair.GetState_PositiveNet();
            if (positiveNet != null)
            {
                var positiveNetIdentity = positiveNet.GetState_UniqueId();
                var positiveNetName = positiveNet.GetState_Name();
                var scopeData = new ScopeData(ScopeType.Net, positiveNetName, positiveNetName, false, false, false) { DomainIdentity = positiveNetIdentity };
                dependentItems.Add(scopeData);
                diffPairScopes.Add(DiffPairNetType.Positive, scopeData);
            }
            return scopeType;
        }

        /// <summary>
        /// Reads the name and unique id of a net; nets are always recognized.
        /// </summary>
        private ScopeType GetNetPrimitiveProperties(IPCB_Net net, out bool isScopeRecognized, out string name, out string identity)
        {
            var scopeType = ScopeType.Net;
            isScopeRecognized = true;
            name = net.GetState_Name();
            identity = net.GetState_UniqueId();
            return scopeType;
        }

        /// <summary>
        /// Appends scope to the member list of classScope. classScope must already be registered as
        /// a top-level class under its type, or the lookups throw.
        /// </summary>
        private void AddScopeToClass(Dictionary<ScopeType, IReadOnlyDictionary<IScopeData,
            IReadOnlyList<IScopeData>>> scopes, IScopeData scope, IScopeData classScope)
        {
            ((List<IScopeData>)((Dictionary<IScopeData, IReadOnlyList<IScopeData>>)scopes[
                classScope.ScopeType])[classScope]).Add(scope);
        }

        /// <summary>
        /// Builds a reverse index from a net to the parent scopes that contain it, grouped by
        /// parent scope type; the set drops repeats of the same parent.
        /// </summary>
        private void AddNetsToScope(
            Dictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>> netsToScopes,
            IScopeData sourceNet, IScopeData parentScope)
        {
            if (!netsToScopes.ContainsKey(sourceNet))
                netsToScopes.Add(sourceNet, new Dictionary<ScopeType, IReadOnlyCollection<IScopeData>>());
            var scopesByType = (Dictionary<ScopeType, IReadOnlyCollection<IScopeData>>)netsToScopes[sourceNet];
            if (!scopesByType.ContainsKey(parentScope.ScopeType))
                scopesByType.Add(parentScope.ScopeType, new HashSet<IScopeData>());
            ((HashSet<IScopeData>)scopesByType[parentScope.ScopeType]).Add(parentScope);
        }

        /// <summary>
        /// Builds rule data from a board rule. Returns null when the mapper cannot construct a rule
        /// for its kind; otherwise sets the source board name and maps the rule's values and
        /// scopes.
        /// </summary>
        public static IRuleData CreateRuleData(IPCB_Rule pcbRule, IRepository repository, IConstraintDocument document, string uniqueId = null, string srcBoardName = null)
        {
            IRuleData rule = PcbIntegrationMapper.ConstructRule(pcbRule, uniqueId);
            if (rule == null)
                return rule;

            rule.SrcBoardName = srcBoardName;

            PcbIntegrationMapper.MapPcbRuleToData(pcbRule, rule, repository.BoardInformation, repository.Scopes, document);
            return rule;
        }

        /// <summary>
        /// Returns the constraint text the board saved. A board without IPCB_BoardEx raises an
        /// exception with a formatted message.
        /// </summary>
        private string GetSavedData(IPCB_Board4 boardModel)
        {
            if (boardModel is not IPCB_BoardEx boardEx)
            {
                throw new NullReferenceException(string.Format(Resources.System_Exception_NotSupportedInterface, nameof(IPCB_BoardEx)));
            }
            return boardEx.GetState_ConstraintManagerData();
        }

        /// <summary>
        /// Makes no change to the document and always reports anyModificationsMade as false.
        /// </summary>
        public void ImportFromDirectives(IConstraintDocument document, object sourceData, out bool anyModificationsMade)
        {
            anyModificationsMade = false;
        }
    }
}
