/*
 * Writes a constraint document into a PCB board and brackets the whole run in the board process's
 * PreProcess and PostProcess calls. ExportFrom first reads the board's rules into a dictionary
 * keyed by local unique id. Each rule-export step then claims its entries through
 * UpdateOrCreateRule or creates new rules, and the rules left unclaimed are removed from the board
 * at the end. Classes, differential pairs, pin pairs, from-tos and XNet classes are matched by
 * name against maps read from the board. Virtual clearance rules are written into the board's
 * clearance matrix rather than registered as separate rules. Last, the document is serialized onto
 * the board, rules are sorted by priority and the views are refreshed.
 */
using System;
using Melnotro.Dxp.Scripting;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Groups;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels.Groups;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.Parsers;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using ConstraintsManager.Module.Repositories.Parts;
using ConstraintsManager.Module.ViewModels;
using Melnotro.Designer.PCBServer;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.ConstraintManagerData;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;


// ReSharper disable LoopCanBeConvertedToQuery
// ReSharper disable InconsistentNaming

// ReSharper disable MergeCastWithTypeCheck

namespace ConstraintsManager.Module.PcbIntegrations
{
    // ReSharper disable once IdentifierTypo
    internal partial class PcbRuleExporterService : BaseRuleExporterService
    {
       /// <summary>
       /// The parser is static and a new one replaces it each time an instance is constructed; it
       /// is only used to build a scope expression for component-clearance virtual rules whose rule
       /// data has none yet.
       /// </summary>
       private static ScopeGroupExpressionParser scopeParser;


        /// <summary>
        /// Looked up on the first export from the server module named "PCB" and then kept for every
        /// later export by any instance, because the property is static.
        /// </summary>
        private static IProcessControl PcbProcessControl { get; set; }

        /// <summary>
        /// The serializer goes to the base class, whose Serializer is later used by
        /// ExportAdditionalData to store the whole document on the board.
        /// </summary>
        public PcbRuleExporterService(IDocumentSerializer serializer) : base(serializer)
        {
            scopeParser = new ScopeGroupExpressionParser();
        }
        /// <summary>
        /// Called after all export steps, each of which removes the rules it reuses from the
        /// dictionary, so what is left here are board rules no document rule claimed; each of them
        /// is unregistered from the board.
        /// </summary>
        private void DeleteAllUnusedRulesFromBoard(Dictionary<uint, IPCB_Rule> existingRules, IPCB_Board4 board)
        {
            foreach (var rule in existingRules.Values)
            {
                board.CancelPrimaryWarehouseRegistration(rule);
            }
        }


        public override void ExportFrom(IConstraintDocument document, object sourceData)
        {
            // The pattern checks the type and binds board for the rest of the method, so both null
            // and any non-board source end up in the throw.
            if (sourceData is IPCB_Board4 board is false)
            {
                throw new NullReferenceException("PCB Board is not assigned");
            }

            if (PcbProcessControl == null)
            {
                PcbProcessControl = DXP.GlobalVars.Client.GetServerModuleByName("PCB").GetProcessControl();
            }
            var _server = DxpHelper.GetWorkspace();
            // Both lookups are null-conditional, so with no workspace, or with the board file not
            // in it, serverDocument is null and that null is what PreProcess and PostProcess
            // receive.
            var serverDocument = _server?.DM_GetDocumentFromPath(board.GetState_FileName())?.DM_ServerDocument();




            // Paired with PostProcess in the finally block, so the bracket is closed even when an
            // export step throws.
            PcbProcessControl?.PreProcess(serverDocument, string.Empty);
            try
            {
                // This dictionary is shared by every rule-export step below. UpdateOrCreateRule
                // removes each rule it reuses, so any step that writes rules has to run before
                // DeleteAllUnusedRulesFromBoard, or the board rules it should update would be
                // deleted as unused.
                var existingRules = GetAllRulesFromBoard(board);


                // Runs before the rule exports, which skip exactly the constraints whose scope is
                // both missing and deleted, so the board rules of those scopes are unregistered
                // here instead.
                RemoveMissingDeletedNets(document, board, existingRules);

                // Net group overrides are filled in before any clearance, creepage or physical
                // data is exported.
                PrepareNetGroups(document);


                // MCS18: 293861 - Export Constraint manager keywords
                ExportConstraintManagerData(document, board);

                // Unpacked after the constraint-manager extra data has been written and packed
                // again further down before serialization, so every export step in between works
                // on the unpacked form.
                Repository.DiffPairs.UnpackXNetDiffPairs(document, Repository);


                // MCS18: 293834 - Export Net/Diff Pair classes
                var existingClassesMap = GetClassMapWithNameAndType(board);
                // The same class map is passed on to ExportXNets, which also uses it to decide
                // whether an XNet class counts as new.
                ExportClasses(document, existingClassesMap, board);

                // MCS18: 293835 - Export Net/Diff Pair topology
                // MCS18: 293843 - Export FROM-TO constraint
                var diffPairKeyMap = GetDiffPairMap(board);
                // The map is keyed by diff pair name and drives both the removal of board pairs
                // missing from the document and the skipping of pairs already on the board.
                ExportDiffPairs(document, diffPairKeyMap, board);

                // MCS18: 293837 - Export Pin Pair constraint
                ExportPinPairs(document, board);

                // MCS18: 293842 - Export From-To constraint
                // MCS18: 293841 - Export Differential Pairs Topology Routing
                ExportFromTos(document, board);

                // MCS18: 293842 - Export From-To constraint
                // Same as classes but with explicit XNet classes for PCB only
                ExportXNets(document, existingClassesMap, board);

                // MCS18: 293884 - Export Electrical::Clearance
                var clearanceMatrix = ExportClearanceMatrix(
                    document,
                    board,
                    existingRules,
                    Repository.Rules.ClearanceGetIgnorePadToPadClearance(document));


                Repository.AdvancedDomain.UpdateDomainRulesBasedOnAdvanced(document);
                // MCS18: 293885 - Export Electrical::Creepage
                ExportCreepageRules(document, board, existingRules);

                // MCS18: 293944 - Export Electrical::Distances::ZAxisClearance
                ExportZAxisClearanceRules(document, board, existingRules);

                // MCS18: 293941 - Export Electrical::Layers
                ExportPhysicalRules(document, board, existingRules, clearanceMatrix);

                // MCS18: 293904 - Export Electrical::Nets
                ExportElectricalNetsRules(document, board, existingRules);


                // MCS18: 293883 - Export Electrical::DifferentialPairs
                ExportElectricalDiffPairsRules(document, board, existingRules);

                // MCS18: 293905 - Export Electrical::PinPairs
                ExportElectricalPinPairRules(document, board, existingRules);

                // MCS18: 293891 - Export Logical rule constraints
                ExportAllRules(document, board, existingRules);


                // Rules created during this export were never added to existingRules, so only
                // board rules that existed before and went unclaimed are removed here.
                DeleteAllUnusedRulesFromBoard(existingRules, board);

                // Packing happens before ExportAdditionalData, so the serialized document contains
                // the packed form.
                Repository.DiffPairs.PackXNetDiffPairs(document, Repository);

                // Runs after packing and after all rule exports, so the serialized document
                // carries the InstanceUniqueId and UniqueId values written back into rule data
                // during this export.
                ExportAdditionalData(document, board);

                (board as IPCB_BoardEx)?.SortRulesByPriority();

                // Runs last, after the priority sort, so layer data and views reflect the final
                // rule set.
                InvalidateBoardState(board);
            }
            finally
            {
                PcbProcessControl?.PostProcess(serverDocument, string.Empty);
            }
        }

        /// <summary>
        /// For each net group among the clearance constraints, records overrides on its
        /// NetGroupScopeData for every member scope that has its own clearance constraint: one
        /// override per key of that constraint's ScopesToClearanceRulesMap, or one null override
        /// when the map is empty. Members without a constraint get no override. Groups whose scope
        /// is not a NetGroupScopeData are left unchanged because of the null-conditional calls.
        /// </summary>
        private void PrepareNetGroups(IConstraintDocument document)
        {
            var netGroups = document.ClearanceConstraints.Values
                .OfType<NetGroupData>()
                .ToList();

            // Only scopes that belong to some group are kept, so the dictionary below holds just
            // the clearance constraints of group members; a member shared by several groups
            // appears once.
            var scopesInGroups = netGroups.SelectMany(g => g.Scope.Scopes).ToHashSet();

            var scopeToClearanceConstraint = document.ClearanceConstraints
                .Where(c => scopesInGroups.Contains(c.Key))
                .ToDictionary(c => c.Key, c => c.Value);

            foreach (var group in netGroups)
            {
                var scope = group.Scope as NetGroupScopeData;
                foreach (var item in group.Scope.Scopes)
                {
                    if (scopeToClearanceConstraint.TryGetValue(item, out var constraint) is false)
                    {
                        continue;
                    }

                    if (constraint.ScopesToClearanceRulesMap.Any() is false)
                    {
                        scope?.AddOverride(item, null);
                    }

                    foreach (var isVirtualgroupItem in constraint.ScopesToClearanceRulesMap.Keys)
                    {
                        scope?.AddOverride(item, isVirtualgroupItem);
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters the board rules behind physical and electrical-net constraints whose scope
        /// is both deleted and missing, matching each rule data by InstanceUniqueId; rule data with
        /// no matching board rule is ignored. ToList takes the rule list before the board is
        /// changed.
        /// </summary>
        private void RemoveMissingDeletedNets(IConstraintDocument document, IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules)
        {
            foreach (var deletedScope in document.PhysicalConstraints.Where(item => item.Key.IsDeleted && item.Key.IsMissing).SelectMany(item => item.Value.RulesByTypeMap.Values).ToList())
            {

                if (existingRules.TryGetValue(deletedScope.InstanceUniqueId, out var matchingRule))
                {
                    board.CancelPrimaryWarehouseRegistration(matchingRule);
                }
            }

            foreach (var deletedScope in document.ElectricalNetsConstraints.Where(item => item.Key.IsDeleted && item.Key.IsMissing).SelectMany(item => item.Value.RulesByTypeMap.Values).ToList())
            {
                if (existingRules.TryGetValue(deletedScope.InstanceUniqueId, out var matchingRule))
                {
                    board.CancelPrimaryWarehouseRegistration(matchingRule);
                }
            }
        }
        /// <summary>
        /// Exports each non-null creepage rule of the unpacked clearance scopes through
        /// UpdateOrCreateRule, so each one reuses the board rule with its InstanceUniqueId or gets
        /// a new one. The cast assumes every entry is a RuleData; any other IRuleData type would
        /// throw InvalidCastException.
        /// </summary>
        private void ExportCreepageRules(IConstraintDocument document, IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules)
        {
            var clearanceScopes = Repository.Groups.UnpackGroups(document, false);

            foreach (var clearanceScopePair in clearanceScopes)
            {
                var clearanceConstraint = clearanceScopePair.Value;
                foreach (var ruleData in clearanceConstraint.ScopesToCreepageRulesMap.Values)
                {
                    if (ruleData is not null)
                    {
                        UpdateOrCreateRule(board, existingRules, (RuleData)ruleData);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the creepage export, but reads
        /// ScopesToZAxisClearanceRulesMap, and unpacks the groups from the document again.
        /// </summary>
        private void ExportZAxisClearanceRules(IConstraintDocument document, IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules)
        {
            var clearanceScopes = Repository.Groups.UnpackGroups(document, false);

            foreach (var clearanceScopePair in clearanceScopes)
            {
                var clearanceConstraint = clearanceScopePair.Value;
                foreach (var ruleData in clearanceConstraint.ScopesToZAxisClearanceRulesMap.Values)
                {
                    if (ruleData is not null)
                    {
                        UpdateOrCreateRule(board, existingRules, (RuleData)ruleData);
                    }
                }
            }
        }

        /// <summary>
        /// Removes board XNet classes that are not superclasses and that no existing, non-class
        /// XNet scope names. Every XNet scope is then passed to ExportClass with XNet as both the
        /// member kind and the class kind.
        /// </summary>
        private void ExportXNets(IConstraintDocument document, IReadOnlyDictionary<(TClassMemberKind, string), IPCB_ObjectClass> existingClassesMap, IPCB_Board4 board)
        {
            var pcbServerModule = PcbHelper.GetServerModule(board);

            // Superclasses are excluded here, so they are never removed, whatever the document
            // holds.
            foreach (var classEntry in existingClassesMap.Where(x =>
                x.Key.Item1 == TClassMemberKind.eClassMemberKind_XNet && !x.Value.GetState_SuperClass()))
            {
                // The name comparison is ordinal and case-sensitive, and a scope flagged IsNew
                // does not keep a board class of the same name, because new scopes are created by
                // ExportClass rather than matched.
                if (!document.XNetToScopes
                    .Any(x => !x.Key.IsClass && !x.Key.IsNew &&
                              string.Equals(x.Key.Name, classEntry.Key.Item2)))
                {
                    board.CancelPrimaryWarehouseRegistration(classEntry.Value);
                }
            }

            // check XNetToScopesMap
            foreach (var item in document.XNetToScopes)
            {
                // isNew == true means it doesnt exist in dictionary from board

                bool isNewIsNew = false;
                // This flag comes from the board map under the scope's current name, independent
                // of the scope's own IsNew; ExportClass creates the class when either one is true.
                if (existingClassesMap.ContainsKey((TClassMemberKind.eClassMemberKind_XNet, item.Key.Name)) == false)
                {
                    isNewIsNew = true;
                }
                ExportClass(item, TClassMemberKind.eClassMemberKind_XNet, TClassMemberKind.eClassMemberKind_XNet, existingClassesMap, board, pcbServerModule, isNewIsNew);
            }
        }

        /// <summary>
        /// For each scope with at least one ordered node, removes that net's from-to objects from
        /// the board and rebuilds them as a chain between nodes whose FromToOrderId values follow
        /// each other. Returns at once when the server module is not an IPCB_ServerInterface, since
        /// its object factory is needed to create the from-tos.
        /// </summary>
        private void ExportFromTos(IConstraintDocument document, IPCB_Board4 board)
        {
            if (PcbHelper.GetServerModule(board) is not IPCB_ServerInterface pcbServerModule)
            {
                return;
            }

            var existingFromToMap = GetFromToMap(board);
            foreach (var item in document.ScopeToConstraintNodes)
            {
                if (!HasTopologyDefined(item.Value))
                {
                    continue;
                }

                // Old from-tos are removed only for scopes that define a topology; scopes without
                // any ordered node keep the board's existing from-tos.
                if (existingFromToMap.TryGetValue(item.Key.Name, out var fromTos))
                {
                    fromTos.ForEach(board.CancelPrimaryWarehouseRegistration);
                }

                // Nodes with FromToOrderId -1 count as unordered and are dropped; the rest are
                // sorted in ascending order.
                var nodes = item.Value.Where(itm => itm.FromToOrderId != -1).OrderBy(itm => itm.FromToOrderId).ToList();

                // Reset for each scope and passed through every CreateFromToInstance call of that
                // scope, so only the first from-to of a net marks the start of the chain.
                var sourcePad = string.Empty;
                for (var i = 0; i < nodes.Count - 1; i++)
                {
                    for (var j = i + 1; j < nodes.Count; j++)
                    {
                        // The inner loop stops at the first gap that is not exactly 1, so in
                        // practice only neighbours in the sorted list are paired. For example, ids
                        // 1,2,3,5 give the links 1-2 and 2-3, and 5 stays unconnected; ids 1,1,2
                        // give only second 1 to 2, because the first two differ by 0.
                        if (nodes[j].FromToOrderId - nodes[i].FromToOrderId != 1)
                        {
                            break;
                        }

                        sourcePad = CreateFromToInstance(board, pcbServerModule, item.Key.Name, nodes, nodes[i],
                                                     nodes[j], sourcePad);
                    }
                }
            }
        }

        /// <summary>
        /// Creates one from-to through the factory, sets its net and its from and to pad
        /// designators, registers it, and then sets daisy-chain styles on the pads it resolves.
        /// Returns the designator that marks the chain start for the next call; when the factory
        /// returns null nothing is created and sourcePad comes back unchanged.
        /// </summary>
        private static string CreateFromToInstance(
            IPCB_Board4 board,
            IPCB_ServerInterface pcbServerModule,
            string scopeName,
            IReadOnlyList<IConstraintNodeData> sortedNodes,
            IConstraintNodeData sourceNode,
            IConstraintNodeData destNode,
            string sourcePad)
        {
            var myFromTo = (IPCB_FromTo)pcbServerModule.PCBObjectFactory(TObjectId.eFromToObject, TDimensionKind.eNoDimension, TObjectCreationMode.eCreate_Default);
            if (myFromTo is null)
            {
                return sourcePad;
            }

            myFromTo.SetState_NetName(scopeName);
            myFromTo.SetState_FromPad(sourceNode.Designator);
            myFromTo.SetState_ToPad(destNode.Designator);

            board.RegisterWithPrimaryWarehouse(myFromTo);
            // The pads are read after registration; a pad that is not an IPCB_Pad3 is left without
            // a style.
            if (myFromTo.GetFromPad() is IPCB_Pad3 sPad)
            {
                // On the first from-to of a chain, the source pad gets the loop style and its
                // designator is remembered. A later from-to whose source differs from it
                // (case-insensitive) gets the remove-loop style on its source, and one starting at
                // the same pad leaves that pad untouched.
                if (string.IsNullOrEmpty(sourcePad))
                {
                    sPad.SetState_DaisyChainStyle(TDaisyChainStyle.eDaisyChainLoop);
                    sourcePad = sourceNode.Designator;
                }
                else  if (!string.Equals(sourceNode.Designator, sourcePad, StringComparison.InvariantCultureIgnoreCase))
                {
                    sPad.SetState_DaisyChainStyle(TDaisyChainStyle.eDaisyChainRemoveLoop);
                }
            }

            // Every destination pad gets the remove-loop style, including the destination of the
            // last link.
            if (myFromTo.GetToPad() is IPCB_Pad3 tPad)
            {
                tPad.SetState_DaisyChainStyle(TDaisyChainStyle.eDaisyChainRemoveLoop);
            }

            return sourcePad;
        }

        /// <summary>
        /// A node list has a topology when any of its nodes has an order id other than -1; an empty
        /// list has none.
        /// </summary>
        private bool HasTopologyDefined(IList<IConstraintNodeData> constraintNodeData)
        {
            return constraintNodeData.Any(node => node.FromToOrderId != -1);
        }

        /// <summary>
        /// Works through the board's pin-pair manager. It first deletes board pin pairs that no
        /// existing document pin-pair scope names, then creates a pin pair for each scope that is
        /// new or not yet on the board, built from the scope's pin primitives. Returns early when
        /// the document has no pin-pair scopes or the board has no manager, and in that case no
        /// board pin pair is deleted either.
        /// </summary>
        private void ExportPinPairs(IConstraintDocument document, IPCB_Board4 board)
        {
            var pcbServerModule = board.GetState_PinPairsManager();
            if (!document.ScopesByType.ContainsKey(ScopeType.PinPairs) || pcbServerModule is null)
            {
                return;
            }

            var pinPairMap = GetPinPairMap(board);
            var componentMap = GetComponentMap(board);

            foreach (var item in pinPairMap)
            {
                if (!document.PinPairToScopes.Any(x => !x.Key.IsNew && string.Equals(x.Key.Name, item.Key)))
                {
                    pcbServerModule.Delete(item.Value);
                }
            }

            foreach (var pinPair in document.ScopesByType[ScopeType.PinPairs])
            {
                if (pinPair.IsDeleted && pinPairMap.TryGetValue(pinPair.Name, out var existingPinPair))
                {
                    pcbServerModule.Delete(existingPinPair);

                    continue;
                }

                // Scopes that are not new and already have a board pin pair of the same name are
                // neither recreated nor updated here.
                if (pinPair.IsNew is false && pinPairMap.ContainsKey(pinPair.Name))
                {
                    continue;
                }

                if (document.PinPairToPrimitives.TryGetValue(pinPair, out var pinPrimitives) is false)
                {
                    continue;
                }

                // Every primitive except the one named SOURCE_PIN_PAIR (compared
                // case-insensitively) is read as a pin id.
                var pinIds = pinPrimitives
                    .Where(scope => string.Equals(scope.Name, "SOURCE_PIN_PAIR", StringComparison.InvariantCultureIgnoreCase) is false)
                    .Select(scope => scope.Name);
                var pinUniqueIds = new List<string>();
                foreach (var id in pinIds)
                {
                    // Each id is split at '-': part 0 is looked up as a component designator and
                    // part 1 as a pad on that component, so "U1-3" means pad 3 of U1. Ids with
                    // fewer than two parts, an unknown component or an unknown pad are skipped.
                    var splitName = id.Split('-');
                    if (splitName.Length >= 2 is false ||
                        componentMap.TryGetValue(splitName[0], out var component) is false)
                    {
                        continue;
                    }

                    // i == 0 component designator
                    // i == 1 pad designator
                    var pad = GetPadFromComponent(splitName[1], component);
                    if (pad is null)
                    {
                        continue;
                    }

                    pinUniqueIds.Add(pad.GetState_UniqueId());
                }

                // No pin pair is created unless at least one pad resolved; the scope then also
                // stays unsaved.
                if (pinUniqueIds.Count is 0)
                {
                    continue;
                }

                // The manager takes the pads' unique ids joined by '|'. The returned pin pair, if
                // any, gets the scope's name, and the scope and all its primitives are marked
                // saved even when creation returns null.
                pcbServerModule.CreateFromPinsUniqueIDs(string.Join("|", pinUniqueIds))?.SetState_Name(pinPair.Name);
                Repository.Scopes.MarkScopeAsSaved(pinPair);
                foreach (var scopeData in pinPrimitives)
                {
                    Repository.Scopes.MarkScopeAsSaved(scopeData);
                }
            }
        }

        /// <summary>
        /// Builds a case-insensitive name-to-pin-pair map of the board; null or unnamed entries are
        /// skipped, and with duplicate names the one with the lower index is kept, because TryAdd
        /// does not overwrite.
        /// </summary>
        private Dictionary<string, IPCB_PinPair> GetPinPairMap(IPCB_Board4 board)
        {
            var maps = new Dictionary<string, IPCB_PinPair>(StringComparer.OrdinalIgnoreCase);

            var pinPairsManager = board.GetState_PinPairsManager();
            var pinPairsCount = pinPairsManager.GetState_PinPairsCount();
            for (var i = 0; i < pinPairsCount; i++)
            {
                var item = pinPairsManager.GetState_PinPairs(i);
                if (string.IsNullOrEmpty(item?.GetState_Name()) is false)
                {
                    maps.TryAdd(item.GetState_Name(), item);
                }
            }

            return maps;
        }

        /// <summary>
        /// Matches board diff pairs by name. It removes board pairs that no existing non-class
        /// document scope names and removes pairs whose scope is deleted. It then creates the
        /// remaining new or missing pairs, links them to their positive and negative board nets and
        /// adds them to matching board classes.
        /// </summary>
        private void ExportDiffPairs(IConstraintDocument document, IReadOnlyDictionary<string, IPCB_Primitive> existingDiffPairMap, IPCB_Board4 board)
        {
            var existingNetMap = GetNetMap(board);
            var existingClassMap = GetDiffPairClassMap(board, ScopeType.DiffPairs);
            var existingDiffPairByNameMap = GetDiffPairMap(board);
            var pcbServerModule = PcbHelper.GetServerModule(board);

            if (!document.ScopesByType.ContainsKey(ScopeType.DiffPairs))
            {
                return;
            }

            foreach (var entry in existingDiffPairMap)
            {
                if (!document.ScopesByType[ScopeType.DiffPairs]
                    .Any(x => !x.IsClass && !x.IsNew && string.Equals(x.Name, entry.Key)))
                {
                    board.CancelPrimaryWarehouseRegistration(entry.Value);
                }
            }

            foreach (var item in document.ScopesByType[ScopeType.DiffPairs])
            {
                if (item.IsDeleted && existingDiffPairByNameMap.TryGetValue(item.Name, out var diffPair))
                {
                    board.CancelPrimaryWarehouseRegistration(diffPair);
                    continue;
                }

                if (item.IsNew is false && existingDiffPairMap.ContainsKey(item.Name))
                {
                    continue;
                }

                // A pair is created only when the document maps its positive and negative scopes
                // and both name nets on the board; otherwise it is skipped and not marked saved.
                if (document.DiffPairToScopes.TryGetValue(item, out var scopes) is false ||
                    existingNetMap.TryGetValue(scopes[DiffPairNetType.Positive].Name, out var positiveNet) is false ||
                    existingNetMap.TryGetValue(scopes[DiffPairNetType.Negative].Name, out var negativeNet) is false)
                {
                    continue;
                }

                // When the server module is not an IPCB_ServerInterface the cast gives null, and
                // the pair is skipped in the same way as when the factory returns null.
                var diffPairInstance = (IPCB_DifferentialPair)(pcbServerModule as IPCB_ServerInterface)?.PCBObjectFactory(TObjectId.eDifferentialPairObject, TDimensionKind.eNoDimension, TObjectCreationMode.eCreate_Default);
                if (diffPairInstance is null)
                {
                    continue;
                }

                diffPairInstance.SetState_Name(item.Name);
                diffPairInstance.SetState_PositiveNet(positiveNet);
                diffPairInstance.SetState_NegativeNet(negativeNet);
                board.RegisterWithPrimaryWarehouse(diffPairInstance);

                // Each document diff-pair class that lists this scope and whose name exists as a
                // board class receives the new pair as a member; break only ends the search inside
                // the current class.
                foreach (var scopeDataKvp in document.Scopes[ScopeType.DiffPairs])
                {
                    foreach (var scopeData in scopeDataKvp.Value)
                    {
                        if (!object.Equals(scopeData, item) ||
                            existingClassMap.TryGetValue(scopeDataKvp.Key.Name, out var objectClass) is false)
                        {
                            continue;
                        }

                        objectClass.AddMember(diffPairInstance);

                        break;
                    }
                }

                Repository.Scopes.MarkScopeAsSaved(item);
            }
        }

        /// <summary>
        /// For each scope-type group of the document, removes board classes of the matching member
        /// kind that no existing class scope of the group names. It then exports each class scope
        /// of the group through ExportClass, marked new when the board has no class of that kind
        /// and name. Scopes whose type has no class kind are skipped.
        /// </summary>
        private void ExportClasses(
            IConstraintDocument document,
            IReadOnlyDictionary<(TClassMemberKind, string), IPCB_ObjectClass> existingClassesMap,
            IPCB_Board4 board)
        {
            var pcbServerModule = PcbHelper.GetServerModule(board);

            foreach (var item in document.Scopes)
            {
                // For an unmapped scope type, kind is null; a null nullable never equals a member
                // kind, so no board class is removed for such a group.
                var kind = GetClassMemberByScopeGroupType(item.Key);

                // remove deleted classes
                foreach (var obsoleteItem in existingClassesMap
                    .Where(x => x.Key.Item1 == kind)
                    .Where(existedClasses => !item.Value
                        .Any(x => x.Key.IsClass && !x.Key.IsNew &&
                                  string.Equals(x.Key.Name, existedClasses.Key.Item2))))
                {
                    board.CancelPrimaryWarehouseRegistration(obsoleteItem.Value);
                }


                // process created items
                foreach (var classToObjectMap in item.Value)
                {
                    // classKind comes from the class scope's own type and goes to ExportClass as
                    // classType, which is used for adding members and for the lookup. classType
                    // comes from the group key and becomes classMember, which only picks the class
                    // factory.
                    var classKind = GetClassMemberByScopeGroupType(classToObjectMap.Key.ScopeType);
                    if (classKind is null)
                    {
                        continue;
                    }

                    var classType = GetClassMemberByScopeGroupType(item.Key);
                    if (classType is null)
                    {
                        continue;
                    }

                    var isNewItem = existingClassesMap.ContainsKey((classKind.Value, classToObjectMap.Key.Name)) is false;
                    ExportClass(classToObjectMap, classKind.Value, classType.Value, existingClassesMap, board, pcbServerModule, isNewItem);
                }
            }
        }

        /// <summary>
        /// Creates the board class when the scope or the caller flags it as new. It then handles an
        /// existing board class found by member kind and the scope's original name: a dirty scope
        /// renames it and replaces its members, and a deleted scope unregisters it. The scope is
        /// marked saved on every path.
        /// </summary>
        private void ExportClass(
            KeyValuePair<IScopeData, IReadOnlyList<IScopeData>> classToObjectMap,
            TClassMemberKind classType,
            TClassMemberKind classMember,
            IReadOnlyDictionary<(TClassMemberKind, string), IPCB_ObjectClass> existingClassesMap,
            IPCB_Board4 board,
            IPCBServerModule pcbServerModule,
            bool isNewItem = false)
        {
            if (classToObjectMap.Key.IsNew || isNewItem)
            {
                // When the module is not an IPCB_ServerInterface, or the factory returns null, no
                // class is created and no error is raised; DomainIdentity is then not set.
                var newClass = (pcbServerModule as IPCB_ServerInterface)?.PCBClassFactoryByClassMember(classMember);

                if (newClass is not null)
                {
                    newClass.SetState_Name(classToObjectMap.Key.Name);
                    foreach (var item in classToObjectMap.Value)
                    {
                        AddMemberByName(newClass, classType, item.Name);
                    }

                    // The new class's unique id is written to DomainIdentity afterwards; that cast
                    // requires the scope to be a ScopeData.
                    board.RegisterWithPrimaryWarehouse(newClass);
                    ((ScopeData)classToObjectMap.Key).DomainIdentity = newClass.GetState_UniqueId();

                }
            }

            // Looked up by OriginalName rather than Name, so a renamed scope still finds the board
            // class under its old name.
            var hash = (classType, classToObjectMap.Key.OriginalName);
            // Without a board class under the original name there is nothing to update or remove,
            // so the scope is only marked saved.
            if (!existingClassesMap.TryGetValue(hash, out var existingClass))
            {
                Repository.Scopes.MarkScopeAsSaved(classToObjectMap.Key);
                return;
            }

            // Members are replaced rather than merged: RemoveAllMembers runs before the scope's
            // members are added again by name.
            if (classToObjectMap.Key.IsDirty)
            {
                existingClass.SetState_Name(classToObjectMap.Key.Name);
                existingClass.RemoveAllMembers();

                foreach (var item in classToObjectMap.Value)
                {
                    AddMemberByName(existingClass, classType, item.Name);
                }
            }

            // This check comes after the dirty update, so a scope that is both dirty and deleted
            // is first updated and then unregistered.
            if (classToObjectMap.Key.IsDeleted)
            {
                board.CancelPrimaryWarehouseRegistration(existingClass);
                ((ScopeData)classToObjectMap.Key).DomainIdentity = null;
            }

            Repository.Scopes.MarkScopeAsSaved(classToObjectMap.Key);
        }

        /// <summary>
        /// Net-class kinds are filled through IPCB_ObjectClusteredClass with XNet members, and
        /// nothing is added if the class lacks that interface; every other kind uses the plain
        /// by-name call.
        /// </summary>
        private static void AddMemberByName(
            IPCB_ObjectClass objectClass,
            TClassMemberKind objectClassKind,
            string memberName)
        {
            if (objectClassKind == TClassMemberKind.eClassMemberKind_NetClass)
            {
                (objectClass as IPCB_ObjectClusteredClass)?.AddMemberByName(TClassMemberKind.eClassMemberKind_XNet, memberName);
                return;
            }

            objectClass.AddMemberByName(memberName);
        }

        /// <summary>
        /// Scope types other than the four listed give null, which callers treat as having no board
        /// class and skip.
        /// </summary>
        private TClassMemberKind? GetClassMemberByScopeGroupType(ScopeType classType)
        {
            return classType switch
            {
                ScopeType.ClearanceClasses => TClassMemberKind.eClassMemberKind_Net,
                ScopeType.DiffPairs => TClassMemberKind.eClassMemberKind_DifferentialPair,
                ScopeType.PinPairs => TClassMemberKind.eClassMemberKind_PinPair,
                ScopeType.NetClasses => TClassMemberKind.eClassMemberKind_NetClass,
                _ => null
            };
        }

        /// <summary>
        /// Clears all constraint-manager extra data on the board and then writes one serialized
        /// record for each non-deleted XNet diff pair; boards without IPCB_BoardConstraintManager
        /// are left untouched. Each pair must hold at least two XNets, because XNets[0] and
        /// XNets[1] are read.
        /// </summary>
        private void ExportConstraintManagerData(IConstraintDocument document, IPCB_Board4 board)
        {
            if (board is not IPCB_BoardConstraintManager cmBoard)
            {
                return;
            }


            // Clear all constraint manager extra datas
            cmBoard.ClearConstraintManagerExtraDatas();

            foreach (var xNetDiffPair in document.XNetDiffPairs.Where(x => x.Scope.IsDeleted is false))
            {
                ConstraintManagerxNetDiffPairData xNetDiffPairData = new(
                    Repository.Scopes.PackScopeData(xNetDiffPair.Scope),
                    xNetDiffPair.DiffPairPrefix,
                    xNetDiffPair.PositiveNetSuffix,
                    xNetDiffPair.NegativeNetSuffix,
                    Repository.Scopes.PackScopeData(xNetDiffPair.XNets[0]),
                    Repository.Scopes.PackScopeData(xNetDiffPair.XNets[1]),
                    null);


                // Because of the clear above, records of pairs that are now deleted or gone do not
                // remain on the board.
                cmBoard.AddConstraintManagerExtraData(xNetDiffPairData.SerializeToString());
            }
        }

        /// <summary>
        /// Serializes the whole document through the base Serializer into memory, decodes the bytes
        /// as UTF-8 and stores the text as the board's constraint-manager data. Unlike
        /// ExportConstraintManagerData, a board without IPCB_BoardEx makes this throw.
        /// </summary>
        private void ExportAdditionalData(IConstraintDocument document, IPCB_Board4 board)
        {
            if (board is not IPCB_BoardEx boardEx)
            {
                throw new NullReferenceException("IPCB_BoardEx interface is not supported");
            }


            using var ms = new MemoryStream();
            Serializer.Serialize(ms, document);

            var jsonString = Encoding.UTF8.GetString(ms.ToArray());

            boardEx.SetState_ConstraintManagerData(jsonString);
        }

        /// <summary>
        /// After all board objects have changed, updates layer-dependent data, the pad caches when
        /// IPCB_BoardEx is available, the layer tabs and the views.
        /// </summary>
        private void InvalidateBoardState(IPCB_Board4 board)
        {
            board.UpdateDataAfterLayersChanged(true);
            (board as IPCB_BoardEx)?.InvalidatePadCaches();

            board.ViewManager_UpdateLayerTabs();
            board.ViewManager_UpdateViews();
            board.ViewManager_FullUpdate();
        }

        /// <summary>
        /// Top and bottom map to fixed layer enums, and named layers are matched by id among the
        /// signal layers. Any other layer type gives null, so GetClearanceByLayerRule skips that
        /// layer.
        /// </summary>
        private TGapByLayerInfoKey? GetLayerKeyByLayerSubScope(ILayerData layerData, List<IPCB_LayerObject> signalLayers)
        {
            return layerData.LayerType switch
            {
                LayerType.TopActive => new TGapByLayerInfoKey() { LayerType = TGapByLayerLayerEnum.eTopLayer },
                LayerType.BottomActive => new TGapByLayerInfoKey() { LayerType = TGapByLayerLayerEnum.eBottomLayer },
                LayerType.Named => FetchAndCreateNamedLayerKey(signalLayers, layerData),
                _ => null
            };
        }

        /// <summary>
        /// Gives null when no signal layer has the same V7 layer id.
        /// </summary>
        private TGapByLayerInfoKey? FetchAndCreateNamedLayerKey(List<IPCB_LayerObject> signalLayers, ILayerData layerData)
        {
            var matchingLayer = signalLayers.FirstOrDefault(layer => layerData.LayerId == layer.V7_LayerID().ID);
            if (matchingLayer == null)
            {
                return null;
            }

            return new TGapByLayerInfoKey() { Layer = matchingLayer.V7_LayerID() };
        }

        // [MCS18: 293904] - Export Electrical::Nets
        private void ExportElectricalNetsRules(IConstraintDocument document, IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules)
        {
            // Skips only the constraints whose scope is both missing and deleted, whose rules
            // RemoveMissingDeletedNets has already unregistered; ToList takes the list before
            // rules are written.
            foreach (var electricalConstraint in document.ElectricalNetsConstraints.Where(item => item.Key.IsMissing is false || item.Key.IsDeleted is false).ToList())
            {
                foreach (var ruleTypeToRuleMap in electricalConstraint.Value.RulesByTypeMap)
                {
                    UpdateOrCreateRule(board, existingRules, (RuleData)ruleTypeToRuleMap.Value);
                }
            }

            // The default constraint has no scope filter and is exported after the scoped ones.
            var defaultElectricalNetsConstraint = document.DefaultElectricalNetsConstraint;
            foreach (var ruleTypeToRuleMap in defaultElectricalNetsConstraint.RulesByTypeMap)
            {
                UpdateOrCreateRule(board, existingRules, (RuleData)ruleTypeToRuleMap.Value);
            }
        }

        private void ExportElectricalDiffPairsRules(IConstraintDocument document, IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules)
        {
            foreach (var constraint in document.ElectricalDiffPairsConstraints)
            {
                foreach (var ruleTypeToRuleMap in constraint.Value.RulesByTypeMap)
                {
                    // Follows the same pattern as the nets export, but lets SkipDuplicates leave
                    // out some rule types.
                    if (SkipDuplicates(ruleTypeToRuleMap, false))
                    {
                        continue;
                    }

                    UpdateOrCreateRule(board, existingRules, (RuleData)ruleTypeToRuleMap.Value);
                }
            }

            var defaultElectricalDiffsConstraint = document.DefaultElectricalDiffPairsConstraint;
            foreach (var ruleTypeToRuleMap in defaultElectricalDiffsConstraint.RulesByTypeMap)
            {
                if (SkipDuplicates(ruleTypeToRuleMap, true))
                {
                    continue;
                }

                UpdateOrCreateRule(board, existingRules, (RuleData)ruleTypeToRuleMap.Value);
            }
        }

        /// <summary>
        /// Differential-pair via rules are never exported from here, min/max impedance rules are
        /// skipped only for the default scope, and every other type is exported. For example,
        /// MinMaxImpedance with isDefaultScope false gives false, so that rule is exported.
        /// </summary>
        private bool SkipDuplicates(KeyValuePair<RuleType, IRuleData> ruleTypeToRuleMap, bool isDefaultScope)
        {
            return ruleTypeToRuleMap.Key switch
            {
                RuleType.DifferentialPairsRoutingMinMaxImpedance => isDefaultScope,
                RuleType.DifferentialPairsRoutingVia => true,
                _ => false
            };
        }

        /// <summary>
        /// Exports the single RuleData of each pin-pair constraint; constraints without one are
        /// skipped.
        /// </summary>
        private void ExportElectricalPinPairRules(IConstraintDocument document, IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules)
        {
            foreach (var constraint in document.ElectricalPinPairsConstraints)
            {
                var electricalConstraint = constraint.Value;
                if (electricalConstraint.RuleData is null)
                {
                    continue;
                }

                UpdateOrCreateRule(board, existingRules, (RuleData)electricalConstraint.RuleData);
            }
        }


        // [MCS18: 293941] - Export Electrical::Layers
        private void ExportPhysicalRules(IConstraintDocument document, IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules, IPCB_ClearanceMatrixConstraint clearanceMatrix)
        {
            // The signal layers are taken from the matrix's own board and are used to resolve
            // named layers in per-layer clearance rules.
            var layers = BoardInformationRepository.GetSignalLayersImpl(clearanceMatrix.GetState_Board()).ToList();

            // All matrix changes, including those made in ExportPhysicalClearanceRule, happen
            // between BeginModify and EndModify; the finally makes sure EndModify is called even
            // on error.
            clearanceMatrix.BeginModify();
            try
            {
                foreach (var clearanceConstraint in document.PhysicalConstraints.Where(item => item.Key.IsMissing is false || item.Key.IsDeleted is false))
                {
                    var constraintData = clearanceConstraint.Value;
                    foreach (var ruleTypeToRuleMap in constraintData.RulesByTypeMap)
                    {
                        // Virtual rule types go into the clearance matrix and do not claim
                        // existingRules entries; all other types go through UpdateOrCreateRule.
                        if (RulesHelper.IsVirtualRule(ruleTypeToRuleMap.Key))
                        {
                            //  Refer: Internal::PTGLI7-5298//
                            ExportPhysicalClearanceRule(board, constraintData.Scope, (PhysicalClearanceData)ruleTypeToRuleMap.Value, clearanceMatrix, layers, root: false, existingRules);
                        }
                        else
                        {
                            UpdateOrCreateRule(board, existingRules, (RuleData)ruleTypeToRuleMap.Value);
                        }
                    }
                }

                foreach (var ruleTypeToRuleMap in document.DefaultPhysicalConstraint.RulesByTypeMap)
                {
                    if (RulesHelper.IsVirtualRule(ruleTypeToRuleMap.Key))
                    {
                        // The default constraint uses the default clearance scope and root true,
                        // which sets the matrix's default same-clearance rule instead of a cell.
                        ExportPhysicalClearanceRule(board, Repository.Scopes.GetDefaultScope(ScopeType.Clearance), (PhysicalClearanceData)ruleTypeToRuleMap.Value, clearanceMatrix, layers, root: true, existingRules);
                    }
                    else
                    {
                        UpdateOrCreateRule(board, existingRules, (RuleData)ruleTypeToRuleMap.Value);
                    }
                }
            }
            finally
            {
                clearanceMatrix.EndModify();
            }
        }

        /// <summary>
        /// Writes one virtual clearance rule. For component-clearance scopes it builds and
        /// registers a standalone clearance rule. For other scopes the rule goes into the matrix's
        /// same-item infrastructure: as the default rule when root, otherwise as the cell of the
        /// scope against itself.
        /// </summary>
        private void ExportPhysicalClearanceRule(
                   IPCB_Board4 board,
            IScopeData scope,
            PhysicalClearanceData ruleData,
            IPCB_ClearanceMatrixConstraint clearanceMatrix,
            List<IPCB_LayerObject> layers,
            bool root,
            Dictionary<uint, IPCB_Rule> existingRules)
        {
            if (clearanceMatrix is null)
            {
                return;
            }

            // MCS18: 293951 Export Virtual Rule
            var priority = clearanceMatrix.Priority();
            // Only component-clearance scopes take this branch; all other scopes go to the
            // same-item matrix below.
            if (scope.ScopeType == ScopeType.ComponentClearance)
            {
                // Within this branch the scope type is ComponentClearance, so a ComponentClearance
                // rule resolves to eScope_Nets and any other rule type to eScope_All.
                var netScope = ruleData.RuleType == RuleType.ComponentClearance
                    ? scope.ScopeType == ScopeType.DiffPairs
                        ? TNetScope.eScope_DifferentialPairs
                        : TNetScope.eScope_Nets
                    : TNetScope.eScope_All;
                // The rule is named from the rule type and the scope name, such as
                // "ComponentClearance_U1" for scope U1, and gets the matrix's current priority.
                // The pre-increment afterwards raises only the matrix, so with priority 3 the new
                // rule keeps 3 and the matrix gets 4.
                var virtualClearanceRule = GetClearanceByLayerRule(board, scope, ruleData, layers,
                    $"{ruleData.RuleType}_{scope.Name}", priority, netScope);


                ((IPCB_Rule1)clearanceMatrix).SetState_Priority(++priority);

                // needed as RT_PCB.IPCB_Rule1.SetState_Scope1RGuid doesnt work
                if (string.IsNullOrEmpty(ruleData.ScopeExpressionValue))
                {
                    // The built expression is stored back in ruleData, so a later export reuses it
                    // rather than building it again.
                    ruleData.ScopeExpressionValue = scopeParser.BuildScopeExpression(scope);
                }

                virtualClearanceRule.SetState_Scope1Expression(ruleData.ScopeExpressionValue);
                virtualClearanceRule.SetState_Scope2Expression(ruleData.ScopeExpression2Value);

                // The unique id is read before registration and written back into the rule data.
                ruleData.UniqueId = virtualClearanceRule.GetState_UniqueId();
                board.RegisterWithPrimaryWarehouse(virtualClearanceRule);

            }
            else
            {
                // MCS18: 293952 Export Virtual Same Item Rule
                //  With Physical introduction we need to keep modified values so we need to update CLear matrix.
                // To not have it cleared

                if (ruleData.RuleType == RuleType.ComponentAndCourtyardClearance)
                {
                    // Component-and-courtyard clearance gets no same-item matrix entry and is
                    // skipped here.
                    return;
                }

                if (root is false)
                {
                    // A scoped rule first adds its scope as a matrix item, with the item type
                    // derived from the scope type and its class flag.
                    clearanceMatrix.GetState_SameClearanceRulesInfrastructure()
                        .AddMatrixItem(scope.Name,
                            PcbHelper.GetClearanceMatrixItemTypeByScopeType(scope.ScopeType, scope.IsClass));
                }


                var itemType = PcbHelper.GetClearanceMatrixItemTypeByScopeType(scope.ScopeType, scope.IsClass);
                var clearanceByLayerRuleItem = GetClearanceByLayerRule(board, scope, ruleData, layers, ruleData.Name,
                    priority, scope.ScopeType == ScopeType.DiffPairs
                        ? TNetScope.eScope_DifferentialPairs
                        : TNetScope.eScope_Nets);

                // The root rule object is handed to the matrix as its default and is kept.
                if (root)
                {
                    clearanceMatrix.SetState_DefaultSameClearanceRule(clearanceByLayerRuleItem);
                }
                else
                {
                    // The cell sits on the diagonal: the same scope name and item type on both
                    // axes.
                    clearanceMatrix.GetState_SameClearanceRulesInfrastructure().SetCellRule(
                        scope.Name,
                        itemType,
                        scope.Name,
                        itemType,
                        clearanceByLayerRuleItem);
                    IPCB_Primitive tmpRule = clearanceByLayerRuleItem;
                    // note: Performance -- creating objects is expensive, make sure to destroy PCB objects.
                    PCB.GlobalVars.PCBServer.DestroyPCBObject(ref tmpRule);
                }
            }
        }

        /// <summary>
        /// Builds an unregistered clearance rule whose base values come from the All Layers entry,
        /// or from the first entry when that one is absent. It attaches one child clearance rule
        /// per layer entry it can resolve through SetState_RuleOnLayer. Callers register the
        /// result, hand it to the matrix as the default or set it into a matrix cell.
        /// </summary>
        private IPCB_ClearanceMatrixConstraint GetClearanceByLayerRule(IPCB_Board4 board, IScopeData scope, PhysicalClearanceData ruleData, List<IPCB_LayerObject> layers, string name, ushort priority, TNetScope netScope)
        {
            var clearance = (IPCB_ClearanceMatrixConstraint)board.CreateRuleObject(TRuleKind.eRule_Clearance);
            ((IPCB_Rule1)clearance).SetState_Priority(priority);

            clearance.SetState_Board(board);
            clearance.SetState_Name(name);
            clearance.SetState_Comment(ruleData.Comment);
            clearance.SetState_NetScope(netScope);

            // Starts as true when any layer entry asks to ignore pad-to-pad clearance; resolved
            // sub-layers overwrite it below.
            var ignorePadToPadClearance = ruleData.LayerToClearancePrimitivesMap.Values.Any(v => v.IgnorePadToPadClearance);

            var layerBaseClearances = clearance as IPCB_ClearanceGapByLayerConstraint;

            // Mapping current values with every layer base clearance value
            var allLayerData = Repository.BoardInformation.GetPredefinedLayer(LayerType.AllLayers);

            // If All Layers is missing (current state is only subscope) set it as a first row, partial map
            if (!ruleData.LayerToClearancePrimitivesMap.ContainsKey(allLayerData) && ruleData.LayerToClearancePrimitivesMap.Count > 0)
            {
                // With no All Layers entry, the first entry's values are also used as the base; an
                // empty map leaves the base values unset.
                MapPhysicalClearanceValuesToClearance(clearance, ruleData.LayerToClearancePrimitivesMap.First().Value.ClearanceByObjectTypeMatrix);
            }

            foreach (var layerToClearanceKvp in ruleData.LayerToClearancePrimitivesMap)
            {
                if (Equals(layerToClearanceKvp.Key, allLayerData))
                {
                    MapPhysicalClearanceValuesToClearance(clearance, layerToClearanceKvp.Value.ClearanceByObjectTypeMatrix);
                    clearance.SetState_Comment(layerToClearanceKvp.Value.Comment);
                    continue;
                }

                // Layer entries that cannot be resolved are dropped without notice.
                var layerGapKey = GetLayerKeyByLayerSubScope(layerToClearanceKvp.Key, layers);

                if (layerGapKey is not null)
                {
                    ignorePadToPadClearance = layerToClearanceKvp.Value.IgnorePadToPadClearance;

                    var layerClearance = (IPCB_ClearanceMatrixConstraint)board.CreateRuleObject(TRuleKind.eRule_Clearance);
                    ((IPCB_Rule1)layerClearance).SetState_Priority(priority);
                    layerClearance.SetState_NetScope(netScope);

                    layerClearance.SetState_Board(board);
                    // A child is named after the rule and the layer, so rule "R1" on layer "L2"
                    // gives "R1_L2".
                    layerClearance.SetState_Name(ruleData.Name + "_" + layerToClearanceKvp.Key.LayerName);
                    layerClearance.SetState_Comment(layerToClearanceKvp.Value.Comment);
                    clearance.SetState_IgnorePadToPad(layerToClearanceKvp.Value.IgnorePadToPadClearance);

                    MapPhysicalClearanceValuesToClearance(layerClearance, layerToClearanceKvp.Value.ClearanceByObjectTypeMatrix);

                    layerBaseClearances.SetState_RuleOnLayer(layerGapKey.Value, layerClearance);
                }
            }

            // The final flag is the value of the last resolved sub-layer enumerated, or the
            // initial Any when none resolved. For example, All Layers true and Top false gives
            // true at first, and Top then makes it false.
            clearance.SetState_IgnorePadToPad(ignorePadToPadClearance);
            return clearance;
        }

        private void MapPhysicalClearanceValuesToClearance(
            IPCB_ClearanceMatrixConstraint clearance,
            IReadOnlyDictionary<ClearanceKey, IClearanceByTypeData> clearanceByObjectTypeMatrix)
        {
            // The candidates are the EnumHelper values of TObjectClearanceId that
            // AvailableClearance contains. The query is deferred, so it is run again for every
            // outer iteration.
            var tObjectClearanceIdMembersAvailable = EnumHelper<TObjectClearanceId>.GetValues(TObjectClearanceId.eObjectClearance_Unknown).Where(x => PcbIntegrationMapper.AvailableClearance.Contains(x));

            foreach (var mainKeyObject in tObjectClearanceIdMembersAvailable)
            {
                foreach (var secondKeyElement in tObjectClearanceIdMembersAvailable)
                {
                    // Every ordered pair is tried, so (A,B) and (B,A) are separate lookups, n×n in
                    // all for n ids; pairs missing from the data are not set.
                    var key = new ClearanceKey(mainKeyObject, secondKeyElement);
                    if (clearanceByObjectTypeMatrix.TryGetValue(key, out var value))
                    {
                        // Only the Minimum of each entry is written, converted with ToPcbCoords.
                        clearance.SetClearance(
                            mainKeyObject,
                            secondKeyElement,
                            PcbHelper.ToPcbCoords(value.Minimum));
                    }
                }
            }
        }

        /// <summary>
        /// Exports every rule in the document's by-type lists that ShouldOtherRuleBeExported
        /// accepts, through UpdateOrCreateRule.
        /// </summary>
        private void ExportAllRules(IConstraintDocument document, IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules)
        {
            foreach (var rulesToRuleTypeKvp in document.RulesByTypesMap)
            {
                foreach (var ruleData in rulesToRuleTypeKvp.Value)
                {
                    if (ShouldOtherRuleBeExported(ruleData))
                    {
                        UpdateOrCreateRule(board, existingRules, (RuleData)ruleData);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the board rule matched by InstanceUniqueId or creates and registers a new one.
        /// It then writes name, comment, priority, type-specific values, scope expressions,
        /// advanced and DRC flags, and stores the board unique id back in the rule data.
        /// </summary>
        private void UpdateOrCreateRule(IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules, RuleData ruleData)
        {
            // Remove both finds the board rule and claims it, so DeleteAllUnusedRulesFromBoard
            // keeps it. A second rule data with the same InstanceUniqueId finds nothing and gets a
            // new board rule.
            if (existingRules.Remove(ruleData.InstanceUniqueId, out var existingRule) is false)
            {
                existingRule = board.CreateRuleObject(ruleData.RuleType.ToRuleKind());
                // When no rule object is created, the method returns and leaves the rule data
                // unchanged, so that rule is not exported.
                if (existingRule is null)
                {
                    return;
                }

                board.RegisterWithPrimaryWarehouse(existingRule);
                // The local unique id is the key used to match this rule on the next export; a
                // rule that is not an IPCB_Primitive3 stores 0.
                ruleData.InstanceUniqueId = (uint)((existingRule as IPCB_Primitive3)?.GetLocalUniqueID() ?? 0);
            }

            // Changes are grouped between BeginModify and EndModify, and the finally makes sure
            // EndModify runs even if the mapper throws.
            existingRule.BeginModify();
            try
            {
                existingRule.SetState_Name(ruleData.Name);
                existingRule.SetState_Comment(ruleData.Comment);

                (existingRule as IPCB_Rule1)?.SetState_Priority(ruleData.Priority);

                PcbIntegrationMapper.MapDataToPcbRule(ruleData, existingRule, Repository.BoardInformation);
                // An explicit expression object takes precedence over the stored expression
                // string; the second scope expression is written only for binary rules.
                existingRule.SetState_Scope1Expression(ruleData.ExpressionScopeData is not null ? ruleData.ExpressionScopeData.Expression : ruleData.ScopeExpressionValue);

                if (ruleData.IsBinaryRule)
                {
                    existingRule.SetState_Scope2Expression(ruleData.ExpressionScopeData2 is not null ? ruleData.ExpressionScopeData2.Expression : ruleData.ScopeExpression2Value);
                }
                existingRule.SetState_IsAdvanced(ruleData.IsAdvanced);
                existingRule.SetState_DRCEnabled(ruleData.IsEnabled);
            }
            finally
            {
                existingRule.EndModify();
            }

            // Read after EndModify and stored in the rule data, which ExportAdditionalData later
            // serializes with the document.
            ruleData.UniqueId = existingRule.GetState_UniqueId();
        }
    }
}
