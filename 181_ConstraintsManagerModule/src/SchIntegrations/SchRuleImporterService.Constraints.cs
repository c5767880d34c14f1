/*
 * Turns schematic constraints into PCB rule objects on a board, and then into rule data placed in
 * a constraint document. LoadConstraint builds a rule with CreatePcbRule and maps it through
 * PcbRuleImporterService.CreateRuleData. AddConstraint then files it into the document's physical,
 * electrical nets, diff pairs, pin pairs, keep-out or advanced group. When a directive owner is
 * present, a second copy goes to the directive groups through AddDirectiveConstraint, and
 * AddRuleAdditionalInfo records its description. The same-net clearance matrix is first rebuilt as
 * one PCB clearance matrix rule, then read back one scope at a time by LoadSameNetConstraint. The
 * constraint-set lookups resolve GUID strings against dictionaries held in class fields, and
 * CorrectRuleDataIfNeeded patches custom topology and source-board data after mapping.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DirectivesImporter;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.PcbIntegrations;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using ConstraintsManager.Module.Repositories.Parts;
using ConstraintsManager.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.Utils;
using ConstraintsManager.Module.Helpers;
using Basic;
using PCB;
using PCBInterfaces;
using RT_ParameterList;
using RT_PCB;
using RT_SchConstraintsManager;
using SCH;

namespace ConstraintsManager.Module.SchIntegrations
{
    internal partial class SchRuleImporterService : BaseRuleImporterService, IDirectivesImporterManager, IRuleImporterService
    {
        /// <summary>
        /// Builds one PCB clearance matrix rule whose same-net infrastructure holds one cell for
        /// each (from scope, to scope) pair of the schematic matrix. Each cell is a temporary
        /// clearance rule seeded from that pair's default constraint, with one per-layer rule
        /// attached for each layer constraint that maps to a key. For example, 2 from-scopes with 3
        /// to-scopes each produce 6 cells. Returns null when the created rule does not expose the
        /// matrix interface.
        /// </summary>
        private IPCB_ClearanceMatrixConstraint CreateClearanceSameNetMatrixRule(IPCB_Board4 board,
            ISchConstraintClearancesMatrix schClearancesMatrix)
        {
            var pcbRule = board.CreateRuleObject(TRuleKind.eRule_Clearance);
            // The board must be set here, because the signal-layer lookup below reads it back
            // through GetState_Board.
            pcbRule.SetState_Board(board);

            var pcbClearanceMatrix = pcbRule as IPCB_ClearanceMatrixConstraint;
            if (pcbClearanceMatrix == null)
                return null;

            // BeginModify is paired with EndModify in the finally block, so the rule leaves modify
            // mode even when an import or layer call throws part way through the loops.
            pcbClearanceMatrix.BeginModify();

            try
            {
                // The signal layers are read once and reused for every cell, to resolve layer IDs
                // whose layer type is undefined.
                var sameNetSignalLayers = BoardInformationRepository
                                          .GetSignalLayersImpl(pcbClearanceMatrix.GetState_Board()).ToList();

                var scopeCount = schClearancesMatrix.GetClearancesMatrixFromScopeCount();

                for (var scopeIndex = 0; scopeIndex < scopeCount; scopeIndex++)
                {
                    var clearanceMatrixFromScope = schClearancesMatrix.GetClearancesMatrixFromScope(scopeIndex);

                    var fromConstraint = clearanceMatrixFromScope.GetConstraintObject();
                    // A null constraint object stands for every object, so the pattern becomes
                    // "All". The item type for the same null falls to the default case and is
                    // eMatrixItemType_Undefined.
                    var firstScopePattern = fromConstraint?.GetName() ?? "All";

                    var toScopeCount = clearanceMatrixFromScope.GetClearancesMatrixToScopeCount();

                    for (var toScopeIndex = 0; toScopeIndex < toScopeCount; toScopeIndex++)
                    {
                        var clearanceMatrixToScope = clearanceMatrixFromScope.GetClearancesMatrixToScope(toScopeIndex);

                        var toConstraint = clearanceMatrixToScope.GetConstraintObject();
                        var secondScopePattern = toConstraint?.GetName() ?? "All";

                        var schClearancesMatrixConstraintCount = clearanceMatrixToScope.GetClearancesMatrixConstraintCount();

                        // Each to-scope gets its own cell rule, which is filled and handed to the
                        // matrix before it is destroyed at the end of this iteration.
                        var clearanceMatrixConstraint = (IPCB_ClearanceMatrixConstraint) board.CreateRuleObject(TRuleKind.eRule_Clearance);
                        clearanceMatrixConstraint.SetState_Board(board);

                        // The default constraint's attribute string is parsed into a parameter
                        // list and imported, so the cell takes its values. When no list can be
                        // created, only the name, comment, scopes and unique ID below are set.
                        var serializationParameters = PcbIntf.CreateParameterList();
                        if (serializationParameters != null)
                        {
                            serializationParameters.SetState_FromString(clearanceMatrixToScope.GetClearancesMatrixDefaultConstraint().GetAttributesString());
                            ((IPCB_PrimitiveSerialize)clearanceMatrixConstraint).ImportFromParameters(serializationParameters);
                        }

                        // These setters run after the import, so their values replace whatever the
                        // import left in the same properties.
                        clearanceMatrixConstraint.SetState_Name(clearanceMatrixToScope.GetClearancesMatrixDefaultConstraint().GetName());
                        clearanceMatrixConstraint.SetState_Comment(clearanceMatrixToScope.GetClearancesMatrixDefaultConstraint().GetComment());

                        clearanceMatrixConstraint.SetState_Scope1Expression(clearanceMatrixToScope.GetClearancesMatrixDefaultConstraint().GetScope1Expression());
                        clearanceMatrixConstraint.SetState_Scope2Expression(clearanceMatrixToScope.GetClearancesMatrixDefaultConstraint().GetScope2Expression());
                        clearanceMatrixConstraint.SetState_UniqueID(clearanceMatrixToScope.GetClearancesMatrixDefaultConstraint().GetUniqueId());

                        // This is the same cell object seen through its gap-by-layer base
                        // interface. The per-layer rules below attach to the cell, not to the
                        // outer matrix.
                        IPCB_ClearanceGapByLayerConstraint layerInfrastructure = clearanceMatrixConstraint;

                        for (var schClearancesMatrixConstraintIndex = 0; schClearancesMatrixConstraintIndex < schClearancesMatrixConstraintCount; schClearancesMatrixConstraintIndex++)
                        {
                            var clearanceMatrixConstraintByLayer =
                                clearanceMatrixToScope.GetClearancesMatrixConstraint(schClearancesMatrixConstraintIndex);
                            var layerKey = GetLayerKeyByConstraint(clearanceMatrixConstraintByLayer, sameNetSignalLayers);

                            // Layer constraints whose layer type is not one of the three handled
                            // by GetLayerKeyById yield no key and are skipped. The cell then keeps
                            // only its default values for that layer.
                            if (!layerKey.HasValue)
                                continue;

                            // Each layer gets a separate rule object, built the same way as the
                            // cell rule: attributes are imported first, then name, comment, scopes
                            // and ID are set.
                            var clearanceConstraint = (IPCB_ClearanceMatrixConstraint)board.CreateRuleObject(TRuleKind.eRule_Clearance);
                            clearanceConstraint.SetState_Board(board);

                            serializationParameters = PcbIntf.CreateParameterList();
                            if (serializationParameters != null)
                            {
                                serializationParameters.SetState_FromString(clearanceMatrixConstraintByLayer.GetAttributesString());
                                ((IPCB_PrimitiveSerialize)clearanceConstraint).ImportFromParameters(serializationParameters);
                            }

                            clearanceConstraint.SetState_Name(clearanceMatrixConstraintByLayer.GetName());
                            clearanceConstraint.SetState_Comment(clearanceMatrixConstraintByLayer.GetComment());

                            clearanceConstraint.SetState_Scope1Expression(clearanceMatrixConstraintByLayer.GetScope1Expression());
                            clearanceConstraint.SetState_Scope2Expression(clearanceMatrixConstraintByLayer.GetScope2Expression());
                            clearanceConstraint.SetState_UniqueID(clearanceMatrixConstraintByLayer.GetUniqueId());

                            // Override clearance pairs are carried over only when the rule also
                            // implements IPCB_Rule1; otherwise the layer rule keeps only the
                            // imported attributes.
                            if (clearanceConstraint is IPCB_Rule1 rule)
                                rule.SetState_Data(clearanceMatrixConstraintByLayer.GetOverrideClearancePairs());

                            layerInfrastructure.SetState_RuleOnLayer(layerKey.Value, clearanceConstraint);
                        }

                        // The cell is keyed by both scope names and both item types.
                        // LoadSameNetConstraint later reads the cell back using a scope's name and
                        // type on both sides.
                        pcbClearanceMatrix.GetState_SameClearanceRulesInfrastructure().SetCellRule(firstScopePattern, GetClearanceMatrixItemTypeByConstraintObject(fromConstraint),
                            secondScopePattern, GetClearanceMatrixItemTypeByConstraintObject(toConstraint), clearanceMatrixConstraint);

                        IPCB_Primitive clearancePrimitive = clearanceMatrixConstraint;
                        // The cell rule is destroyed through the PCB server on every pass, after
                        // SetCellRule has received it. Only the outer matrix is returned.
                        PCB.GlobalVars.PCBServer.DestroyPCBObject(ref clearancePrimitive);
                    }
                }
            }
            finally
            {
                pcbClearanceMatrix.EndModify();
            }

            return pcbClearanceMatrix;
        }

        /// <summary>
        /// Maps a layer type and raw layer ID to a gap-by-layer key. For an undefined type, the ID
        /// is matched against the board's signal layers by V7 ID; when no layer matches, a bare
        /// layer with that ID is used. For example, ID 5 with no matching layer gives a key for a
        /// new layer with ID 5. Internal-plane and solder-mask keys carry only the type. Any other
        /// type gives null.
        /// </summary>
        private TGapByLayerInfoKey? GetLayerKeyById(TGapByLayerLayerEnum layerType, uint layerId,
            List<IPCB_LayerObject> signalLayers)
        {
            switch (layerType)
            {
                case TGapByLayerLayerEnum.eSameNetClearanceGapByLayer_Undefined:
                    {
                        var signalLayer = signalLayers.FirstOrDefault(layer => layerId == layer.V7_LayerID().ID);

                        return new TGapByLayerInfoKey
                        {
                            Layer = signalLayer?.V7_LayerID() ?? new TV7_Layer { ID = layerId },
                            LayerType = layerType
                        };
                    }
                case TGapByLayerLayerEnum.eSameNetClearanceGapByLayer_InternalPlane:
                case TGapByLayerLayerEnum.eSameNetClearanceGapByLayer_SolderMask:
                    return new TGapByLayerInfoKey
                    {
                        LayerType = layerType
                    };
            }

            return null;
        }

        /// <summary>
        /// The schematic layer type is cast directly to the enum, so any number other than the
        /// three handled values gives null and the caller skips that layer.
        /// </summary>
        private TGapByLayerInfoKey? GetLayerKeyByConstraint(ISchConstraintClearancesMatrixConstraint constraint,
            List<IPCB_LayerObject> signalLayers)
        {
            return GetLayerKeyById((TGapByLayerLayerEnum)constraint.GetLayerType(), constraint.GetLayerId(), signalLayers);
        }

        /// <summary>
        /// Matches the scope object's interface in the order listed; the first match wins. Null and
        /// unlisted types fall to eMatrixItemType_Undefined.
        /// </summary>
        private static TMatrixItemType GetClearanceMatrixItemTypeByConstraintObject(ISchConstraintObject constraintObject)
        {
            switch (constraintObject)
            {
                case ISchConstraintNet: return TMatrixItemType.eMatrixItemType_Net;
                case ISchConstraintNetClass: return TMatrixItemType.eMatrixItemType_NetClass;
                case ISchConstraintDifferentialPair: return TMatrixItemType.eMatrixItemType_DiffPairNet;
                case ISchConstraintDifferentialPairClass: return TMatrixItemType.eMatrixItemType_DiffPairClass;
                case ISchConstraintxNet: return TMatrixItemType.eMatrixItemType_xNet;
                case ISchConstraintxNetClass: return TMatrixItemType.eMatrixItemType_xNetClass;
                default: return TMatrixItemType.eMatrixItemType_Undefined;
            }
        }

        /// <summary>
        /// Returns true only when importConstraint is set, rule data could be created, and
        /// AddConstraint accepted it; the directive path never changes the result. When
        /// CreatePcbRule yields null (kind out of range or undefined), ruleData stays null and no
        /// directive copy is made either.
        /// </summary>
        private bool LoadConstraint(IPCB_Board4 board, IConstraintDocument document, ISchConstraint constraint,
            IScopeData scope, out IRuleData ruleData, bool importConstraint = true,
            ISchConstraintDirectiveOwner constraintDirectiveOwner = null)
        {
            ruleData = null;
            var pcbRule = CreatePcbRule(board, constraint);
            if (pcbRule == null)
                return false;

            var constraintImported = false;

            if (importConstraint)
            {
                constraintImported = Create(out ruleData);

                // The regular copy records the source attribute string only when a directive owner
                // exists, so imported rules without an owner carry no ImportedDirective.
                if (constraintImported && constraintDirectiveOwner != null)
                    ruleData.ImportedDirective = constraint.GetAttributesString();

                // The short-circuit keeps AddConstraint from running with the null ruleData left
                // by a failed Create.
                constraintImported = constraintImported && AddConstraint(document, scope, ruleData);
            }

            // The directive copy is built even when importConstraint is false. Its additional info
            // is stored only if AddDirectiveConstraint actually added it, which does not happen
            // when that scope's directive group already holds a rule of the same type.
            if (constraintDirectiveOwner != null && Create(out var directive))
            {
                directive.ImportedDirective = constraint.GetAttributesString();

                if (AddDirectiveConstraint(document, scope, directive))
                    AddRuleAdditionalInfo(document, pcbRule, directive, constraintDirectiveOwner);
            }

            return constraintImported;

            // Each call builds a fresh rule data from the PCB rule, so the regular and directive
            // copies are separate objects. A kind the mapper has no data for gives false.
            bool Create(out IRuleData data)
            {
                data = PcbRuleImporterService.CreateRuleData(pcbRule, Repository, document);
                return data != null;
            }
        }

        /// <summary>
        /// Reads back the diagonal cell, where both sides carry the scope's own name and item type,
        /// from the matrix built by CreateClearanceSameNetMatrixRule. A null matrix or a missing
        /// cell adds nothing.
        /// </summary>
        private void LoadSameNetConstraint(IPCB_Board4 board,
            IPCB_ClearanceMatrixConstraint sameNetClearanceMatrixConstraint,
            IConstraintDocument document,
            IScopeData scope)
        {
            if (sameNetClearanceMatrixConstraint == null)
                return;

            var cmInfrastructure = sameNetClearanceMatrixConstraint.GetState_SameClearanceRulesInfrastructure();

            var matrixItemType = PcbHelper.GetClearanceMatrixItemTypeByScopeType(scope.ScopeType, scope.IsClass);
            var generalCell = cmInfrastructure.GetCellRule(scope.Name, matrixItemType, scope.Name, matrixItemType);

            if (generalCell == null)
                return;

            var netLayer = Repository.BoardInformation.GetPredefinedLayer(LayerType.BoardTop);
            var layerMap = PcbIntegrationMapper.GetLayersMap(board, Repository.BoardInformation);

            // The board top layer and the board's layer map are passed so the mapper can turn the
            // cell's per-layer rules into same-net clearance data.
            var sameNetRule = (SameNetClearanceData)PcbIntegrationMapper.CreateSameNetClearanceRule(generalCell,
                Repository.BoardInformation, netLayer, layerMap, true);

            // The result of AddConstraint is not checked. A same-net rule whose scope type is not
            // an electrical net type falls past the nets branch into the later checks there.
            AddConstraint(document, scope, sameNetRule);
        }

        /// <summary>
        /// Files rule data into the first domain that claims its rule type. A scope equal to the
        /// domain's default scope goes to the default rule set. Otherwise, the per-scope constraint
        /// is reused if the document already has one, or created on demand. Only the advanced-rule
        /// fallback can return false.
        /// </summary>
        private bool AddConstraint(IConstraintDocument document, IScopeData scope, IRuleData ruleData)
        {
            if (Repository.PhysicalDomain.IsPhysicalRule(ruleData.RuleType))
            {
                if (scope.Equals(document.DefaultPhysicalConstraint.Scope))
                {
                    Repository.PhysicalDomain.AddDefaultPhysicalRule(document, ruleData);
                    return true;
                }

                IPhysicalConstraintData physicalConstraint;

                if (document.PhysicalConstraints.ContainsKey(scope))
                    physicalConstraint = document.PhysicalConstraints[scope];
                else
                    physicalConstraint = Repository.PhysicalDomain.CreatePhysicalConstraint(document, scope);

                Repository.PhysicalDomain.AddPhysicalRule(document, physicalConstraint, ruleData);

                return true;
            }

            if (Repository.ElectricalDomain.IsElectricalNetsRules(ruleData.RuleType))
            {
                // SameNetClearance is accepted here only for scope types the electrical domain
                // lists as net scope types. Any other rule type in the nets family is accepted for
                // every scope.
                if (ruleData.RuleType != RuleType.SameNetClearance || Repository.ElectricalDomain.GetElectricalNetScopeTypes().Contains(scope.ScopeType))
                {
                    if (scope.Equals(document.DefaultElectricalNetsConstraint.Scope))
                    {
                        Repository.ElectricalDomain.AddDefaultElectricalNetsRule(document, ruleData);
                        return true;
                    }

                    IElectricalNetsConstraintData electricalNetsConstraint;

                    if (document.ElectricalNetsConstraints.ContainsKey(scope))
                        electricalNetsConstraint = document.ElectricalNetsConstraints[scope];
                    else
                        electricalNetsConstraint = Repository.ElectricalDomain.CreateElectricalNetsConstraint(document, scope);

                    Repository.ElectricalDomain.AddElectricalNetsRule(document, electricalNetsConstraint, ruleData);

                    return true;
                }
            }

            if (Repository.ElectricalDomain.IsElectricalDiffPairsRules(ruleData.RuleType))
            {
                // NetNecking is accepted here for diff-pair scope types or for the default
                // diff-pairs scope. Other diff-pair rule types are accepted for every scope.
                if (ruleData.RuleType != RuleType.NetNecking || Repository.ElectricalDomain.GetElectricalDiffPairsScopeTypes().Contains(scope.ScopeType) || scope.Equals(document.DefaultElectricalDiffPairsConstraint.Scope))
                {
                    if (scope.Equals(document.DefaultElectricalDiffPairsConstraint.Scope))
                    {
                        Repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(document, ruleData);
                        return true;
                    }

                    IElectricalDiffPairsConstraintData electricalDiffPairsConstraint;

                    if (document.ElectricalDiffPairsConstraints.ContainsKey(scope))
                        electricalDiffPairsConstraint = document.ElectricalDiffPairsConstraints[scope];
                    else
                        electricalDiffPairsConstraint = Repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(document, scope);

                    Repository.ElectricalDomain.AddElectricalDiffPairsRule(document, electricalDiffPairsConstraint, ruleData);
                    return true;
                }
            }

            // Pin-pair rules have no default-scope branch; every scope, including a default one,
            // gets its own pin-pairs constraint.
            if (Repository.ElectricalDomain.IsElectricalPinPairsRules(ruleData.RuleType))
            {
                IElectricalPinPairsConstraintData electricalPinPairsConstraint;

                if (document.ElectricalPinPairsConstraints.ContainsKey(scope))
                    electricalPinPairsConstraint = document.ElectricalPinPairsConstraints[scope];
                else
                    electricalPinPairsConstraint = Repository.ElectricalDomain.CreateElectricalPinPairsConstraint(document, scope);

                Repository.ElectricalDomain.AddElectricalPinPairsRule(document, electricalPinPairsConstraint, ruleData);
                return true;
            }

            // A default keep-out rule is added as a plain rule. Everything not claimed by a domain
            // above becomes an advanced rule.
            if (UI.Helpers.RuleDataHelper.IsDefaultKeepOutRule(ruleData))
            {
                AddRule(document, ruleData);
                return true;
            }

            return AddAdvancedRule(document, ruleData);
        }

        /// <summary>
        /// A constraint that is itself a directive owner takes precedence over its scope object.
        /// The result is null when neither is an owner.
        /// </summary>
        private ISchConstraintDirectiveOwner GetConstraintDirectiveOwner(ISchConstraint constraint, ISchConstraintObject constraintObject)
        {
            return constraint as ISchConstraintDirectiveOwner ?? constraintObject as ISchConstraintDirectiveOwner;
        }

        /// <summary>
        /// Adds rule data to the directive groups, allowing at most one rule of each type per
        /// scope: if the type is already present, nothing changes and false is returned. Unlike
        /// AddConstraint, there is no default-scope branch, and NetNecking is not accepted merely
        /// because the scope is the default diff-pairs scope. A Clearance rule not claimed by an
        /// earlier branch is stored as a physical projection.
        /// </summary>
        private bool AddDirectiveConstraint(IConstraintDocument document, IScopeData scope, IRuleData ruleData)
        {
            var added = false;

            if (Repository.PhysicalDomain.IsPhysicalRule(ruleData.RuleType))
            {
                var directivePhysicalConstraint = document.DirectivePhysicalConstraints.ContainsKey(scope)
                    ? document.DirectivePhysicalConstraints[scope]
                    : Repository.PhysicalDomain.CreateDirectivePhysicalConstraint(document, scope);

                if (!directivePhysicalConstraint.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    Repository.PhysicalDomain.AddPhysicalRule(document, directivePhysicalConstraint, ruleData);
                    added = true;
                }
            }
            else if (Repository.ElectricalDomain.IsElectricalNetsRules(ruleData.RuleType) &&
                     (ruleData.RuleType != RuleType.SameNetClearance || Repository.ElectricalDomain.GetElectricalNetScopeTypes().Contains(scope.ScopeType)))
            {
                var directiveElectricalNetsConstraint = document.DirectiveElectricalNetsConstraints.ContainsKey(scope)
                    ? document.DirectiveElectricalNetsConstraints[scope]
                    : Repository.ElectricalDomain.CreateDirectiveElectricalNetsConstraint(document, scope);

                if (!directiveElectricalNetsConstraint.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    Repository.ElectricalDomain.AddElectricalNetsRule(document, directiveElectricalNetsConstraint, ruleData);
                    added = true;
                }
            }
            else if (Repository.ElectricalDomain.IsElectricalDiffPairsRules(ruleData.RuleType) &&
                     (ruleData.RuleType != RuleType.NetNecking || Repository.ElectricalDomain.GetElectricalDiffPairsScopeTypes().Contains(scope.ScopeType)))
            {
                var directiveElectricalDiffPairsConstraint = document.DirectiveElectricalDiffPairsConstraints.ContainsKey(scope)
                    ? document.DirectiveElectricalDiffPairsConstraints[scope]
                    : Repository.ElectricalDomain.CreateDirectiveElectricalDiffPairsConstraint(document, scope);

                if (!directiveElectricalDiffPairsConstraint.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    Repository.ElectricalDomain.AddElectricalDiffPairsRule(document, directiveElectricalDiffPairsConstraint,
                        ruleData);
                    added = true;
                }
            }
            else if (ruleData.RuleType == RuleType.Clearance)
            {
                // The layer set is taken from the document's clearance entry for the default net
                // scope against itself, so the document must already hold that entry when a
                // Clearance directive arrives.
                var commonGap = Repository.Scopes.GetDefaultScope(ScopeType.Net);
                var clearances = document.ClearanceConstraints[commonGap].ScopesToClearanceRulesMap[commonGap];
                var layersMap = new Dictionary<ILayerData, IRuleData>();

                foreach (var layerToRuleData in clearances)
                {
                    // Each layer gets its own clone, so no two layers share a rule instance. For
                    // example, three layers in the default clearance map give three clones keyed
                    // by those layers.
                    var clonedClearanceRuleData = Repository.Rules.CloneClearanceRule(ruleData, true);
                    layersMap[layerToRuleData.Key] = clonedClearanceRuleData;
                }

                var pcbDirectivePhysicalConstraint = document.DirectivePhysicalConstraints.ContainsKey(scope)
                    ? document.DirectivePhysicalConstraints[scope]
                    : Repository.PhysicalDomain.CreateDirectivePhysicalConstraint(document, scope);

                if (!pcbDirectivePhysicalConstraint.RulesByTypeMap.ContainsKey(ruleData.RuleType))
                {
                    // The physical projection of the per-layer clearances is built only when the
                    // directive physical constraint has no Clearance rule yet.
                    var physicalData = PcbIntegrationMapper.CreatePhysicalProjectionOfElectricalRule(layersMap);

                    Repository.PhysicalDomain.AddPhysicalRule(document, pcbDirectivePhysicalConstraint, physicalData);
                    added = true;
                }
            }

            return added;
        }

        /// <summary>
        /// The description starts as the rule's descriptor string. It is replaced by the
        /// "Description" parameter when the rule's exported parameters contain one. The parameter
        /// list is released when the using block ends.
        /// </summary>
        private void AddRuleAdditionalInfo(IConstraintDocument document, IPCB_Rule pcbRule, IRuleData directiveRuleData, ISchConstraintDirectiveOwner constraintDirectiveOwner)
        {
            var description = pcbRule.GetState_DescriptorString();

            var serializationParameters = PcbIntf.CreateParameterList();
            if (serializationParameters != null)
            {
                using (var comReleaser = new ComObjectReleaser(serializationParameters, PcbIntf))
                {
                    ((IPCB_PrimitiveSerialize)pcbRule).ExportToParameters(serializationParameters);

                    if (serializationParameters.GetState_Parameter("Description", out var parameterDescription))
                        description = parameterDescription;
                }
            }

            var data = new SchematicRuleAdditionalInfo(ApplicationPreferences, document, constraintDirectiveOwner, description);
            Repository.SchematicDirectiveRules.AddOrUpdateRuleAdditionalInfo(directiveRuleData, data);
        }

        private void CorrectRuleDataIfNeeded(ISchConstraint constraint, IRuleData ruleData)
        {
            // Only for kind 7 with "Custom" anywhere in the description (case-insensitive), and
            // only when the mapped data is routing topology data, is the topology switched to
            // Custom and filled from the constraint's attributes.
            if (constraint.GetKind() == 7 && constraint.GetDescription().IndexOf("Custom", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (ruleData is RoutingTopologyData routingTopologyData)
                {
                    routingTopologyData.Topology = RoutingTopologyType.Custom;
                    FillCustomTopologyData(constraint, routingTopologyData.TopologyData);
                }
            }

            var attributeCount = constraint.GetAttributeCount();

            for (var attributeIndex = 0; attributeIndex < attributeCount; attributeIndex++)
            {
                // Each attribute is split on '=' into a name and a value; the first attribute
                // named DOC (in any case) sets the source board name and stops the scan. For
                // example, "DOC=Main" gives SrcBoardName "Main".
                var (name, data) = constraint.GetAttribute(attributeIndex).Split('=');

                if (string.Equals(name, "DOC", StringComparison.OrdinalIgnoreCase))
                { 
                    ruleData.SrcBoardName = data;
                    break;
                }
            }
        }

        /// <summary>
        /// Collects the Components, InClasses and SelectedPinPairs attributes by case-insensitive
        /// prefix. A later matching attribute replaces an earlier one. The value is the text after
        /// the first '='; with no '=', IndexOf gives -1, so the whole attribute is taken.
        /// </summary>
        private void FillCustomTopologyData(ISchConstraint constraint, RoutingTopologyCustomData topologyData)
        {
            var attributeCount = constraint.GetAttributeCount();

            string componentsString = null;
            string inClassesString = null;
            string selectedPinPairsString = null;

            for (var attributeIndex = 0; attributeIndex < attributeCount; attributeIndex++)
            {
                var attribute = constraint.GetAttribute(attributeIndex);

                if (attribute.StartsWith("Components", StringComparison.OrdinalIgnoreCase))
                {
                    componentsString = attribute.Substring(attribute.IndexOf('=') + 1);
                }
                else if (attribute.StartsWith("InClasses", StringComparison.OrdinalIgnoreCase))
                {
                    inClassesString = attribute.Substring(attribute.IndexOf('=') + 1);
                }
                else if (attribute.StartsWith("SelectedPinPairs", StringComparison.OrdinalIgnoreCase))
                {
                    selectedPinPairsString = attribute.Substring(attribute.IndexOf('=') + 1);
                }
            }

            if (componentsString != null)
            {
                // Components entries are separated by ';' and hold "designator,index,pin,pin".
                // Entries without exactly four fields, or with a non-integer number, are skipped.
                // For example, "U1,0,1,2;R5,x,3,4" adds only U1 with (0, 1, 2).
                foreach (var componentData in componentsString.Split(';').Select(data => data.Split(',')))
                    if (componentData.Length == 4)
                    {
                        var designator = componentData[0];
                        if (int.TryParse(componentData[1], out var componentIndex) &&
                            int.TryParse(componentData[2], out var firstPinIndex) &&
                            int.TryParse(componentData[3], out var secondPinIndex))
                            topologyData.Components.Add(designator, (componentIndex, firstPinIndex, secondPinIndex));
                    }
            }

            if (inClassesString != null)
            {
                // InClasses entries are "index,name:name" separated by ';', parsed without
                // validation: a non-integer index throws FormatException, and an entry with no
                // comma throws IndexOutOfRangeException. For example, "2,CLK:DATA" maps 2 to
                // ["CLK", "DATA"].
                foreach (var classData in inClassesString.Split(';').Select(data => data.Split(',')))
                    topologyData.IncludedInClasses.Add(int.Parse(classData[0]), classData[1].Split(':').ToList());
            }
            
            if (selectedPinPairsString != null)
            {
                // SelectedPinPairs is a comma-separated integer list appended to the existing
                // list; for example, "0,3" adds 0 and 3. A non-integer item throws
                // FormatException.
                topologyData.SelectedPinPairs.AddRange(selectedPinPairsString.Split(',').Select(int.Parse));
            }
        }

        /// <summary>
        /// Returns the first constraint-set ID on the object that parses as a GUID and is found in
        /// physicalConstraintSets. IDs that are not GUIDs or are unknown are skipped, and null
        /// means no match.
        /// </summary>
        private IPhysicalConstraintSetData GetPhysicalConstraintSet(ISchConstraintObject constraintObject)
        {
            var count = constraintObject.GetConstraintSetCount();

            for (var index = 0; index < count; index++)
                if (Guid.TryParse(constraintObject.GetConstraintSet(index), out var constraintSetId) && physicalConstraintSets.TryGetValue(constraintSetId, out var physicalConstraint))
                    return physicalConstraint;

            return null;
        }

        /// <summary>
        /// Same first-match lookup as the physical version, but against
        /// electricalNetsConstraintSets.
        /// </summary>
        private IElectricalNetsConstraintSetData GetElectricalNetsConstraintSet(ISchConstraintObject constraintObject)
        {
            var count = constraintObject.GetConstraintSetCount();

            for (var index = 0; index < count; index++)
                if (Guid.TryParse(constraintObject.GetConstraintSet(index), out var constraintSetId) && electricalNetsConstraintSets.TryGetValue(constraintSetId, out var constraint))
                    return constraint;

            return null;
        }

        /// <summary>
        /// Same first-match lookup as the physical version, but against
        /// electricalDiffPairsConstraintSets.
        /// </summary>
        private IElectricalDiffPairsConstraintSetData GetElectricalDiffPairsConstraintSet(ISchConstraintObject constraintObject)
        {
            var count = constraintObject.GetConstraintSetCount();

            for (var index = 0; index < count; index++)
                if (Guid.TryParse(constraintObject.GetConstraintSet(index), out var constraintSetId) && electricalDiffPairsConstraintSets.TryGetValue(constraintSetId, out var constraint))
                    return constraint;

            return null;
        }

        /// <summary>
        /// The number of the host's own rule kinds (through eRule_Wirebond); the kinds after it in
        /// TRuleKind are other versions' names that no schematic constraint carries.
        /// </summary>
        private static readonly int PcbRuleKindLength = (int)TRuleKind.eRule_Wirebond + 1;

        /// <summary>
        /// The schematic kind is used directly as the TRuleKind ordinal. Kinds at or past
        /// PcbRuleKindLength, and the undefined kind, give null. Unlike the matrix cells, no unique
        /// ID is copied onto this rule.
        /// </summary>
        private static IPCB_Rule CreatePcbRule(IPCB_Board4 board, ISchConstraint constraint)
        {
            if (constraint.GetKind() >= PcbRuleKindLength)
                return null;

            var pcbRuleKind = (TRuleKind)constraint.GetKind();
            if (pcbRuleKind == TRuleKind.eRule_Undefined)
                return null;

            var pcbRule = board.CreateRuleObject(pcbRuleKind);
            pcbRule.SetState_Board(board);

            // When no parameter list can be created, the rule keeps the defaults of its kind plus
            // the name, comment and scopes set below.
            var serializationParameters = PcbIntf.CreateParameterList();
            if (serializationParameters != null)
            {
                serializationParameters.SetState_FromString(constraint.GetAttributesString());
                ((IPCB_PrimitiveSerialize)pcbRule).ImportFromParameters(serializationParameters);
            }

            // These setters run after the import, so the constraint's own name, comment and scope
            // expressions replace any imported values.
            pcbRule.SetState_Name(constraint.GetName());
            pcbRule.SetState_Comment(constraint.GetComment());

            pcbRule.SetState_Scope1Expression(constraint.GetScope1Expression());
            pcbRule.SetState_Scope2Expression(constraint.GetScope2Expression());

            return pcbRule;
        }
    }
}
