/*
 * Imports schematic-side constraint data into a constraint document, rebuilding parts of it as PCB
 * rule objects on the source board. ImportRules is the entry point. It first builds the board
 * clearance matrix, which also loads creepage and Z-axis clearance rules and then applies the
 * matrix constraint sets. It then builds the same-net clearance matrix once. After that it walks
 * nets, net classes, differential pairs and their classes, xNets, xNet classes, pin pairs, xSignal
 * classes and other constraints, resolving each object to a scope by name.
 * CreateClearanceMatrixRule records (from name, to name) to set-id entries in
 * clearanceConstraintFromToSets, and ApplyClearanceMatrixSet reads them together with
 * clearanceConstraintSets, so the matrix must be built before the sets are applied.
 * ImportDirectivesData separately records imported directive ids and links directive parameters to
 * scopes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DirectivesImporter;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.Parsers;
using ConstraintsManager.Module.PcbIntegrations;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using ConstraintsManager.Module.Repositories.Parts;
using ConstraintsManager.UI.Helpers;
using DesignObjectsNET;
using DesignObjectsNET.Interfaces;
using PCB;
using RT_ConstraintsManager;
using RT_PCB;
using RT_SchConstraintsManager;
using SCH;

namespace ConstraintsManager.Module.SchIntegrations
{
    using IPCB_Board4 = PCBInterfaces.IPCB_Board4;
    using IPCB_Board = RT_PCB.IPCB_Board;
    using IPCB_ClearanceConstraint = RT_PCB.IPCB_ClearanceConstraint;
    using IPCB_ClearanceMatrixConstraint = RT_PCB.IPCB_ClearanceMatrixConstraint;
    using IPCB_LayerObject = RT_PCB.IPCB_LayerObject;

    internal partial class SchRuleImporterService
        : BaseRuleImporterService, IRuleImporterService, IDirectivesImporterManager
    {
        /// <summary>
        /// Does nothing when the source data is not a schematic constraints manager or the
        /// repository's source board is not an IPCB_Board4. Each object's scope is found by
        /// indexing a scope map with the object's name, so every map is expected to hold an entry
        /// for each name the manager reports.
        /// </summary>
        private void ImportRules(IConstraintDocument document, object sourceData)
        {
            if (!(sourceData is ISchConstraintsManager schConstraintManager)) return;

            if (!(Repository.DataProvider.GetSourceBoard() is IPCB_Board4 board)) return;

            // The matrix is loaded before any per-object rules. Creepage rules, Z-axis rules and
            // the matrix set assignment happen inside it, and they run only when a matrix rule and
            // its rule data were created.
            LoadClearanceMatrix(board, schConstraintManager, document);

            // Built once and passed to each ImportRules call below, so every scope takes its
            // same-net constraint from this one matrix.
            IPCB_ClearanceMatrixConstraint sameNetClearanceMatrixConstraint =
            LoadSameNetClearanceMatrix(board, schConstraintManager);

            for (int i = 0, count = schConstraintManager.GetConstraintNetCount(); i < count; i++)
            {
                ISchConstraintNet net = schConstraintManager.GetConstraintNet(i);
                IScopeData scope = netScopesMap[net.GetName()];
                ImportRules(document, board, sameNetClearanceMatrixConstraint, net, scope);
                // Of all the object kinds, only nets and xNets also have their constraint nodes
                // imported.
                ImportConstraintNodes(document, scope, net);
            }

            for (int i = 0, count = schConstraintManager.GetConstraintNetClassCount(); i < count; i++)
            {
                ISchConstraintNetClass netClass = schConstraintManager.GetConstraintNetClass(i);
                // Net classes whose name is null, empty or whitespace are skipped before any scope
                // lookup, so they never need a map entry.
                if (string.IsNullOrWhiteSpace(netClass.GetName())) continue;

                IScopeData scope = netClassScopesMap[netClass.GetName()];
                ImportRules(document, board, sameNetClearanceMatrixConstraint, netClass, scope);
            }

            for (int i = 0, count = schConstraintManager.GetConstraintDifferentialPairCount(); i < count; i++)
            {
                ISchConstraintDifferentialPair differentialPair = schConstraintManager.GetConstraintDifferentialPair(i);
                IScopeData scope = differentialPairScopesMap[differentialPair.GetName()];
                ImportRules(document, board, sameNetClearanceMatrixConstraint, differentialPair, scope);
            }

            for (int i = 0, count = schConstraintManager.GetConstraintDifferentialPairClassCount(); i < count; i++)
            {
                ISchConstraintDifferentialPairClass differentialPairClass =
                    schConstraintManager.GetConstraintDifferentialPairClass(i);
                IScopeData scope = differentialPairClassScopesMap[differentialPairClass.GetName()];
                ImportRules(document, board, sameNetClearanceMatrixConstraint, differentialPairClass, scope);
            }

            for (int i = 0, count = schConstraintManager.GetConstraintxNetCount(); i < count; i++)
            {
                ISchConstraintxNet xNet = schConstraintManager.GetConstraintxNet(i);
                IScopeData scope = xNetScopesMap[xNet.GetName()];
                ImportRules(document, board, sameNetClearanceMatrixConstraint, xNet, scope);
                ImportConstraintNodes(document, scope, xNet);
            }

            for (int i = 0, count = schConstraintManager.GetConstraintxNetClassCount(); i < count; i++)
            {
                ISchConstraintxNetClass xNetClass = schConstraintManager.GetConstraintxNetClass(i);
                IScopeData scope = xNetClassScopeMap[xNetClass.GetName()];
                ImportRules(document, board, sameNetClearanceMatrixConstraint, xNetClass, scope);
            }

            for (int i = 0, count = schConstraintManager.GetConstraintPinPairCount(); i < count; i++)
            {
                ISchConstraintPinPair pinPair = schConstraintManager.GetConstraintPinPair(i);
                IScopeData scope = pinPairScopesMap[pinPair.GetName()];
                ImportRules(document, board, sameNetClearanceMatrixConstraint, pinPair, scope);
            }

            for (int i = 0, count = schConstraintManager.GetConstraintxSignalClassCount(); i < count; i++)
            {
                var xxSignalClass = schConstraintManager.GetConstraintxSignalClass(i);
                // An xSignal class with a null or empty name is imported under the default
                // signal-class scope. The name of that default scope is used as the map key.
                var xSignalClassName = string.IsNullOrEmpty(xxSignalClass.GetName())
                    ? Repository.Scopes.GetDefaultScope(ScopeType.SignalClass).Name
                    : xxSignalClass.GetName();
                var scope = xSignalClassScopesMap[xSignalClassName];
                ImportRules(document, board, sameNetClearanceMatrixConstraint, xxSignalClass, scope);
            }

            // Constraints that belong to no constraint object are loaded with a null scope.
            for (int i = 0, count = schConstraintManager.GetOtherConstraintCount(); i < count; i++)
            {
                ISchConstraint schConstraint = schConstraintManager.GetOtherConstraint(i);
                LoadConstraint(board, document, schConstraint, null, out _);
            }
        }

        /// <summary>
        /// Assigns the object's constraint sets first. It then loads each of the object's own
        /// constraints under the given scope. Last, it derives the scope's same-net constraint from
        /// the shared same-net matrix.
        /// </summary>
        private void ImportRules(IConstraintDocument document, IPCB_Board4 board,
            IPCB_ClearanceMatrixConstraint sameNetClearanceMatrixConstraint, ISchConstraintObject constraintObject,
            IScopeData scope)
        {
            AssignConstraintSet(document, scope, constraintObject);

            for (int i = 0, count = constraintObject.GetConstraintCount(); i < count; i++)
            {
                ISchConstraint constraint = constraintObject.GetConstraint(i);

                LoadConstraint(board, document, constraint, scope, out _);
            }

            LoadSameNetConstraint(board, sameNetClearanceMatrixConstraint, document, scope);
        }

        /// <summary>
        /// Unlike ImportRules, this looks up scopes with TryGetValue, so objects whose names are
        /// missing from a map are skipped rather than looked up by indexer.
        /// </summary>
        private void ImportDirectivesData(IConstraintDocument document, object sourceData)
        {
            // Links every directive parameter unique id reported by an object to that object's
            // scope. This happens only when the object is a directive observer and its name
            // resolves to a scope in the given map.
            void RegisterScopeToOwnerDirectives(ISchConstraintObject schConstraintObject,
                    IReadOnlyDictionary<string, IScopeData> scopesProvider)
            {
                if (schConstraintObject is ISchConstraintDirectiveObserver directiveObserver &&
                    scopesProvider.TryGetValue(schConstraintObject.GetName(), out IScopeData scope))
                {
                    for (int i = 0; i < directiveObserver.GetDirectiveParamsUniqueIdsCount(); i++)
                    {
                        document.SchConstraintDirectivesData.AddDirectiveParamIdToScope(scope,
                            directiveObserver.GetDirectiveParamUniqueId(i));
                    }
                }
            }

            if (!(sourceData is ISchConstraintsManager schConstraintManager)) return;

            // The imported directive ids are stored on the concrete ConstraintsDocument, so any
            // other document type stops here before anything is recorded or linked.
            if (!(document is ConstraintsDocument constraintDocument)) return;

            for (int i = 0, count = schConstraintManager.GetImportedDirectiveUniqueIdCount(); i < count; i++)
            {
                var uniqueId = schConstraintManager.GetImportedDirectiveUniqueId(i);
                constraintDocument.SchConstraintDirectivesData.ImportedDirectiveUniqueId.Add(uniqueId);
            }

            // Only net classes, differential pairs and differential pair classes have their
            // directive parameters linked to scopes.
            for (int i = 0, count = schConstraintManager.GetConstraintNetClassCount(); i < count; i++)
            {
                RegisterScopeToOwnerDirectives(schConstraintManager.GetConstraintNetClass(i), netClassScopesMap);
            }
            for (int i = 0, count = schConstraintManager.GetConstraintDifferentialPairCount(); i < count; i++)
            {
                RegisterScopeToOwnerDirectives(schConstraintManager.GetConstraintDifferentialPair(i),
                    differentialPairScopesMap);
            }
            for (int i = 0, count = schConstraintManager.GetConstraintDifferentialPairClassCount(); i < count; i++)
            {
                RegisterScopeToOwnerDirectives(schConstraintManager.GetConstraintDifferentialPairClass(i),
                    differentialPairClassScopesMap);
            }
        }

        /// <summary>
        /// Treats three kinds of constraint set the same way: physical, electrical nets and
        /// electrical differential pairs. For each set the object provides, the target constraint
        /// is chosen in order: the document default if the scope equals the default's scope, else
        /// the existing constraint for that scope, else a newly created one.
        /// </summary>
        private void AssignConstraintSet(IConstraintDocument document, IScopeData scope,
            ISchConstraintObject constraintObject)
        {
            // When the object yields no physical set, no physical constraint is looked up or
            // created for this scope.
            var physicalConstraintSet = GetPhysicalConstraintSet(constraintObject);
            if (physicalConstraintSet is not null)
            {
                IPhysicalConstraintData physicalConstraint;

                if (scope.Equals(document.DefaultPhysicalConstraint.Scope))
                {
                    physicalConstraint = document.DefaultPhysicalConstraint;
                }
                else
                {
                    if (!document.PhysicalConstraints.TryGetValue(scope, out physicalConstraint))
                    {
                        physicalConstraint = Repository.PhysicalDomain.CreatePhysicalConstraint(document, scope);
                    }
                }

                // A set is assigned only when the target has none yet. The first object that
                // reaches a scope keeps its set, and later objects with the same scope leave it
                // unchanged.
                if (physicalConstraint.AssignedConstraint is null)
                {
                    Repository.PhysicalDomain.AssignConstraintSet(physicalConstraintSet, physicalConstraint);
                }
            }

            var electricalNetsConstraintSet = GetElectricalNetsConstraintSet(constraintObject);
            if (electricalNetsConstraintSet is not null)
            {
                IElectricalNetsConstraintData electricalConstraint;

                if (scope.Equals(document.DefaultElectricalNetsConstraint.Scope))
                {
                    electricalConstraint = document.DefaultElectricalNetsConstraint;
                }
                else
                {
                    if (!document.ElectricalNetsConstraints.TryGetValue(scope, out electricalConstraint))
                    {
                        electricalConstraint = Repository.ElectricalDomain.CreateElectricalNetsConstraint(document,
                            scope);
                    }
                }

                // The same first-assignment rule as for the physical set applies to electrical
                // nets constraints.
                if (electricalConstraint.AssignedConstraint is null)
                {
                    Repository.ElectricalDomain.AssignConstraintSet(electricalNetsConstraintSet, electricalConstraint);
                }
            }

            var electricalDiffPairsConstraintSet = GetElectricalDiffPairsConstraintSet(constraintObject);
            if (electricalDiffPairsConstraintSet is not null)
            {
                IElectricalDiffPairsConstraintData electricalConstraint;

                if (scope.Equals(document.DefaultElectricalDiffPairsConstraint.Scope))
                {
                    electricalConstraint = document.DefaultElectricalDiffPairsConstraint;
                }
                else
                {
                    if (!document.ElectricalDiffPairsConstraints.TryGetValue(scope, out electricalConstraint))
                    {
                        electricalConstraint =
                            Repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(document, scope);
                    }
                }

                // The same first-assignment rule applies to electrical differential pair
                // constraints.
                if (electricalConstraint.AssignedConstraint is null)
                {
                    Repository.ElectricalDomain.AssignConstraintSet(electricalDiffPairsConstraintSet,
                        electricalConstraint);
                }
            }
        }

        /// <summary>
        /// Turns the schematic clearance matrix into a PCB matrix rule and rule data. It then
        /// either maps the rule into the document's clearance matrix or keeps it as an advanced
        /// rule. Last, it loads creepage and Z-axis rules and applies the matrix constraint sets.
        /// </summary>
        private void LoadClearanceMatrix(IPCB_Board4 board, ISchConstraintsManager schConstraintManager,
            IConstraintDocument document)
        {
            IPCB_ClearanceMatrixConstraint clearanceMatrixRule =
                CreateClearanceMatrixRule(board, schConstraintManager.GetConstraintClearancesMatrix(), out string sourceBoard);

            // Either early return also skips the creepage, Z-axis and constraint-set steps at the
            // end of this method.
            if (clearanceMatrixRule is null) return;

            IRuleData clearanceMatrixData = PcbRuleImporterService.CreateRuleData(clearanceMatrixRule,
                Repository, document, clearanceMatrixRule.GetState_UniqueId(), sourceBoard);

            if (clearanceMatrixData is null) return;

            // Next reports whether a first matrix item exists. Items are added for each from scope
            // that has an object, so any named row forces the advanced-rule path below.
            bool matrixItemsExist = clearanceMatrixRule.GetState_ClearanceRulesInfrastructure()
                .GetMatrixItemsEnumerator().Next();

            var scopeParsingResults = BaseRuleImportExportService.ParseScopeExpressions(clearanceMatrixData);

            // Only a simple scope with no matrix items is mapped directly, and only when that
            // scope is also the default one. A simple non-default scope with no items is neither
            // mapped nor added as an advanced rule.
            if (BaseRuleImportExportService.IsSimpleScope(scopeParsingResults, clearanceMatrixData, Repository) &&
                (!matrixItemsExist))
            {
                if (BaseRuleImportExportService.IsDefaultScope(scopeParsingResults, clearanceMatrixData))
                {
                    // The mapper receives a new ClearanceMatrixData carrying the source board name
                    // found in a DOC attribute, along with the board information, scopes and
                    // document.
                    var matrixData = new ClearanceMatrixData() { SrcBoardName = sourceBoard };
                    PcbIntegrationMapper.MapClearanceMatrixData(clearanceMatrixRule, matrixData,
                        Repository.BoardInformation, Repository.Scopes, document);
                }
            }
            else
            {
                // A matrix with items, or with a scope that is not simple, is kept whole as an
                // advanced rule.
                AddAdvancedRule(document, clearanceMatrixData);
            }

            LoadCreepageRules(board, schConstraintManager, document);
            LoadZAxisClearanceRules(board, schConstraintManager, document);
            // Runs last, after CreateClearanceMatrixRule has recorded the from/to set ids that it
            // reads.
            ApplyClearanceMatrixSet(document);
        }

        private IPCB_ClearanceMatrixConstraint LoadSameNetClearanceMatrix(IPCB_Board4 board,
            ISchConstraintsManager schConstraintManager)
        {
            return CreateClearanceSameNetMatrixRule(board, schConstraintManager.GetConstraintSameNetClearancesMatrix());
        }


        /// <summary>
        /// Rebuilds each schematic creepage constraint as a PCB creepage rule so it can pass
        /// through the PCB rule-data path. Each rule is collected with its parsed scope
        /// expressions. The whole list then goes to ProcessCreepageRules together with a scope map
        /// built from the document.
        /// </summary>
        private void LoadCreepageRules(IPCB_Board4 board, ISchConstraintsManager schConstraintManager,
            IConstraintDocument document)
        {
            var creepageRulesList = new List<((ScopeParsingResult[], ScopeParsingResult[]), IRuleData)>();
            for (int i = 0, count = schConstraintManager.GetCreepageConstraintCount(); i < count; i++)
            {
                ISchConstraint schConstraint = schConstraintManager.GetCreepageConstraint(i);
                IPCB_Rule pcbRule = board.CreateRuleObject(TRuleKind.eRule_CreepageConstraint);
                pcbRule.SetState_Board(board);

                // Attributes are imported only when a parameter list could be created. The name,
                // scope expressions and unique id are copied either way.
                RT_ParameterList.IWideParameterList parameterList = PcbIntf.CreateParameterList();
                if (parameterList != null)
                {
                    parameterList.SetState_FromString(schConstraint.GetAttributesString());
                    ((IPCB_PrimitiveSerialize)pcbRule).ImportFromParameters(parameterList);
                }

                pcbRule.SetState_Name(schConstraint.GetName());
                pcbRule.SetState_Comment(pcbRule.GetState_Comment());
                pcbRule.SetState_Scope1Expression(schConstraint.GetScope1Expression());
                pcbRule.SetState_Scope2Expression(schConstraint.GetScope2Expression());
                pcbRule.SetState_UniqueID(schConstraint.GetUniqueId());

                // No unique id or source board is passed here, unlike the rule data for the
                // clearance matrix.
                var creepageRule = PcbRuleImporterService.CreateRuleData(pcbRule, Repository, document, null, null);
                var scopeData = BaseRuleImportExportService.ParseScopeExpressions(creepageRule);
                creepageRulesList.Add((scopeData, creepageRule));
            }
            var scopesMap = GetScopesMap(document);

            ProcessCreepageRules(document, creepageRulesList, scopesMap);
        }

        private void LoadZAxisClearanceRules(IPCB_Board4 board, ISchConstraintsManager schConstraintManager,
            IConstraintDocument document)
        {
            // The whole step is skipped when Z-axis clearance is not supported, so no rule objects
            // are created.
            if (!Repository.FeatureSupportInfoProvider.SupportsZAxisClearance())
            {
                return;
            }
            var zAxisClearanceRulesList = new List<((ScopeParsingResult[], ScopeParsingResult[]), IRuleData)>();

            for (int i = 0, count = schConstraintManager.GetZAxisClearanceConstraintCount(); i < count; i++)
            {
                ISchConstraint schConstraint = schConstraintManager.GetZAxisClearanceConstraint(i);
                // Follows the same pattern as creepage, but each constraint becomes a
                // clearance-constraint rule and the list goes to ProcessZAxisClearanceRules.
                IPCB_Rule pcbRule = board.CreateRuleObject(TRuleKind.eRule_ClearanceConstraint);
                pcbRule.SetState_Board(board);

                RT_ParameterList.IWideParameterList parameterList = PcbIntf.CreateParameterList();
                if (parameterList != null)
                {
                    parameterList.SetState_FromString(schConstraint.GetAttributesString());
                    ((IPCB_PrimitiveSerialize)pcbRule).ImportFromParameters(parameterList);
                }

                pcbRule.SetState_Name(schConstraint.GetName());
                pcbRule.SetState_Comment(pcbRule.GetState_Comment());
                pcbRule.SetState_Scope1Expression(schConstraint.GetScope1Expression());
                pcbRule.SetState_Scope2Expression(schConstraint.GetScope2Expression());
                pcbRule.SetState_UniqueID(schConstraint.GetUniqueId());

                var zAxisClearanceRule =
                    PcbRuleImporterService.CreateRuleData(pcbRule, Repository, document, null, null);
                var scopeData = BaseRuleImportExportService.ParseScopeExpressions(zAxisClearanceRule);
                zAxisClearanceRulesList.Add((scopeData, zAxisClearanceRule));
            }

            var scopesMap = GetScopesMap(document);

            ProcessZAxisClearanceRules(document, zAxisClearanceRulesList, scopesMap);
        }

        /// <summary>
        /// For each clearance constraint that has rules and whose scope is not missing, looks up
        /// the set id recorded for the pair (constraint scope name, target scope name) and assigns
        /// that set. Example: if the matrix recorded (A, B) with id G and clearanceConstraintSets
        /// holds G, then the constraint for A gets set G for its rule toward B.
        /// </summary>
        private void ApplyClearanceMatrixSet(IConstraintDocument document)
        {
            foreach (var clearanceConstraintItem in document.ClearanceConstraints)
            {
                if (clearanceConstraintItem.Value.Rules.Count is 0 || clearanceConstraintItem.Key.IsMissing) continue;

                foreach (var clearanceScopeRuleItem in clearanceConstraintItem.Value.ScopesToClearanceRulesMap)
                {
                    // A pair is skipped when it has no recorded id, its id is an empty GUID, or
                    // its id is not in clearanceConstraintSets.
                    if (!clearanceConstraintFromToSets.TryGetValue((clearanceConstraintItem.Key.Name, clearanceScopeRuleItem.Key.Name), out var setId) ||
                        setId.Equals(Guid.Empty) || !clearanceConstraintSets.TryGetValue(setId, out var matrixClearaceConstraintSet)) continue;

                    Repository.ClearanceDomain.AssignConstraintSet(document, matrixClearaceConstraintSet,
                        clearanceConstraintItem.Value, clearanceScopeRuleItem.Key, Repository);
                }
            }
        }

        /// <summary>
        /// Builds one PCB clearance matrix rule from the schematic matrix. Each cell is named by
        /// its from and to objects, and a side with no object is named "All". sourceBoard stays
        /// null unless a layer constraint carries a non-empty DOC attribute.
        /// </summary>
        private IPCB_ClearanceMatrixConstraint CreateClearanceMatrixRule(IPCB_Board4 board,
            ISchConstraintClearancesMatrix schClearancesMatrix, out string sourceBoard)
        {
            sourceBoard = null;

            IPCB_Rule rule = board.CreateRuleObject(TRuleKind.eRule_Clearance);

            rule.SetState_Board(board);

            if (!(rule is IPCB_ClearanceMatrixConstraint clearanceMatrixRule))
            {
                return null;
            }

            // BeginModify is paired with EndModify in the finally block, so the matrix rule leaves
            // modify mode even if building a cell throws.
            clearanceMatrixRule.BeginModify();

            try
            {
                // Signal layers are read once and used to resolve each layer constraint to a layer
                // key.
                List<IPCB_LayerObject> signalLayers =
                    BoardInformationRepository.GetSignalLayersImpl(clearanceMatrixRule.GetState_Board()).ToList();

                for (int i = 0, fromScopesCount = schClearancesMatrix.GetClearancesMatrixFromScopeCount();
                    i < fromScopesCount;
                    i++)
                {
                    ISchConstraintClearancesMatrixFromScope fromScope = schClearancesMatrix.GetClearancesMatrixFromScope(i);
                    ISchConstraintObject fromObject = fromScope.GetConstraintObject();

                    // Each from scope that has an object is registered as a matrix item.
                    // LoadClearanceMatrix checks these items when it chooses the advanced-rule
                    // path.
                    if (!(fromObject is null))
                    {
                        clearanceMatrixRule.GetState_ClearanceRulesInfrastructure().AddMatrixItem(fromObject.GetName(),
                            GetClearanceMatrixItemTypeByConstraintObject(fromObject));
                    }

                    // This name is used both for the matrix cell and as half of the set-id key.
                    string fromName = fromObject?.GetName() ?? "All";

                    for (int j = 0, toScopesCount = fromScope.GetClearancesMatrixToScopeCount();
                        j < toScopesCount;
                        j++)
                    {
                        ISchConstraintClearancesMatrixToScope toScope = fromScope.GetClearancesMatrixToScope(j);

                        ISchConstraintObject toObject = toScope.GetConstraintObject();

                        string toName = toObject?.GetName() ?? "All";

                        bool bothObjectsIsNone = fromObject is null && toObject is null;

                        IPCB_ClearanceMatrixConstraint clearanceRule;
                        int clearanceMatrixConstraintCount = toScope.GetClearancesMatrixConstraintCount();

                        // The cell writes into the matrix rule itself when both sides are "All" or
                        // there are no layer constraints; otherwise a fresh rule is created for
                        // the cell. Example: a cell from A to B with zero layer constraints reuses
                        // the matrix rule. Because the next block is skipped, it writes nothing to
                        // that rule and only records its set id.
                        if (bothObjectsIsNone || clearanceMatrixConstraintCount == 0)
                        {
                            clearanceRule = clearanceMatrixRule;
                        }
                        else
                        {
                            clearanceRule =
                                (IPCB_ClearanceMatrixConstraint)board.CreateRuleObject(TRuleKind.eRule_Clearance);
                            clearanceRule.SetState_Board(board);
                        }

                        // The default constraint is imported for the All-to-All cell and for any
                        // cell with layer constraints. For All-to-All it writes straight into the
                        // matrix rule's own attributes.
                        if (bothObjectsIsNone || clearanceMatrixConstraintCount > 0)
                        {
                            ISchConstraintClearancesMatrixConstraint defaultConstraint =
                                toScope.GetClearancesMatrixDefaultConstraint();

                            RT_ParameterList.IWideParameterList parameterList = PcbIntf.CreateParameterList();

                            if (parameterList != null)
                            {
                                parameterList.SetState_FromString(defaultConstraint.GetAttributesString());
                                ((IPCB_PrimitiveSerialize)clearanceRule).ImportFromParameters(parameterList);
                            }

                            clearanceRule.SetState_Name(defaultConstraint.GetName());
                            clearanceRule.SetState_Comment(defaultConstraint.GetComment());
                            clearanceRule.SetState_Scope1Expression(defaultConstraint.GetScope1Expression());
                            clearanceRule.SetState_Scope2Expression(defaultConstraint.GetScope2Expression());
                            clearanceRule.SetState_UniqueID(defaultConstraint.GetUniqueId());
                        }

                        // Only the first set id seen for a (from, to) pair is kept. Guid.Parse
                        // throws on a non-empty id that is not a GUID, and EndModify still runs in
                        // that case.
                        var constraintSetId = toScope.GetConstraintSet();
                        if (!string.IsNullOrEmpty(constraintSetId) &&
                            !clearanceConstraintFromToSets.ContainsKey((fromName, toName)))
                        {
                            clearanceConstraintFromToSets.Add((fromName, toName), Guid.Parse(constraintSetId));
                        }


                        // note: we have to handle layer clearances
                        IPCB_ClearanceMatrixConstraint defaultClearanceRule = clearanceRule;

                        // Each layer constraint becomes its own rule, which is attached to the
                        // cell rule on the resolved layer.
                        for (int k = 0; k < clearanceMatrixConstraintCount; k++)
                        {
                            ISchConstraintClearancesMatrixConstraint matrixRule =
                                toScope.GetClearancesMatrixConstraint(k);

                            TGapByLayerInfoKey? infoKey = GetLayerKeyByConstraint(matrixRule, signalLayers);

                            // Constraints for which no layer key is found are skipped entirely.
                            if (!infoKey.HasValue) continue;

                            IPCB_ClearanceMatrixConstraint creationClearanceRule =
                                (IPCB_ClearanceMatrixConstraint)board.CreateRuleObject(
                                    TRuleKind.eRule_Clearance);

                            creationClearanceRule.SetState_Board(board);

                            RT_ParameterList.IWideParameterList parameterList = PcbIntf.CreateParameterList();

                            if (parameterList != null)
                            {
                                parameterList.SetState_FromString(matrixRule.GetAttributesString());
                                ((IPCB_PrimitiveSerialize)creationClearanceRule).ImportFromParameters(
                                    parameterList);
                            }

                            creationClearanceRule.SetState_Name(matrixRule.GetName());
                            creationClearanceRule.SetState_Comment(matrixRule.GetComment());
                            creationClearanceRule.SetState_Scope1Expression(matrixRule.GetScope1Expression());
                            creationClearanceRule.SetState_Scope2Expression(matrixRule.GetScope2Expression());
                            creationClearanceRule.SetState_UniqueID(matrixRule.GetUniqueId());

                            // Override clearance pairs are copied only when the new rule also
                            // implements IPCB_Rule1.
                            if (creationClearanceRule is IPCB_Rule1 creationRule1)
                            {
                                creationRule1.SetState_Data(matrixRule.GetOverrideClearancePairs());
                            }

                            defaultClearanceRule.SetState_RuleOnLayer(infoKey.Value, creationClearanceRule);
                            // The cell rule takes IgnorePadToPad from each layer rule in turn, so
                            // the value from the last processed layer is the one kept.
                            defaultClearanceRule.SetState_IgnorePadToPad(creationClearanceRule.GetState_IgnorePadToPad());
                            // The source board comes from the first DOC attribute found, with the
                            // key compared case-insensitively. For example, "doc=MyBoard" sets it
                            // to "MyBoard". An empty value leaves it null, so later layer
                            // constraints are still scanned.
                            if (sourceBoard is null)
                            {
                                for (int index = 0, attributeCount = matrixRule.GetAttributeCount();
                                    index < attributeCount;
                                    index++)
                                {
                                    var (key, value) = matrixRule.GetAttribute(index).Split('=');

                                    if (!string.Equals(key, "DOC", StringComparison.OrdinalIgnoreCase)) continue;

                                    sourceBoard = string.IsNullOrEmpty(value) ? null : value;
                                    break;
                                }
                            }
                        }

                        // A cell that got a fresh rule is stored in the matrix, and the temporary
                        // rule is then destroyed. A cell that used the matrix rule itself is not
                        // stored as a cell.
                        if (!ReferenceEquals(clearanceRule, clearanceMatrixRule))
                        {
                            clearanceMatrixRule.GetState_ClearanceRulesInfrastructure().SetCellRule(fromName,
                                GetClearanceMatrixItemTypeByConstraintObject(fromObject),
                                toName, GetClearanceMatrixItemTypeByConstraintObject(toObject),
                                clearanceRule);

                            // The rule is destroyed right after SetCellRule, so it must not be
                            // used past this point.
                            IPCB_Primitive tmpPrim = clearanceRule;
                            PCB.GlobalVars.PCBServer.DestroyPCBObject(ref tmpPrim);
                        }
                    }
                }
            }
            finally
            {
                clearanceMatrixRule.EndModify();
            }

            // Returned even when no cells were added, as long as the created rule object was a
            // matrix constraint.
            return clearanceMatrixRule;
        }
    }
}
