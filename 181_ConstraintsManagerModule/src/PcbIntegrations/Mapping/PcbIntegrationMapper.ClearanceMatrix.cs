/*
 * Converts a board's clearance matrix into clearance constraints in a constraint document, and
 * fills default values for clearance and physical clearance rules. MapClearanceMatrixData first
 * gathers the matrix's scopes with FillClearanceMatrixUsedScope. It then walks every ordered pair
 * of those scopes and, for each cell it keeps, builds rule data for the front plane, the back
 * substrate and each signal layer that has its own rule. GetOrCreateRuleData caches each rule
 * under both (from, to) and (to, from), so mirrored cells share one rule object. The
 * AddClearanceConstraint overloads write that object into the constraints of both scopes and
 * register it with the document.
 */
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable RS0030

using System;
using System.Collections.Generic;
using System.Linq;

using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using static ConstraintsManager.Contracts.DataModels.Rules.Primitives.LayerType;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.Repositories.Parts;
using RT_PCB;
using ConstraintsManager.Contracts.Constants;

using PcbLib;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping;

internal partial class PcbIntegrationMapper
{
    /// <summary>
    /// With a null matrix, only the default net scope gets a constraint: one default clearance rule
    /// against itself on the default layer sub-scope, with every by-type entry marked overridden.
    /// Otherwise every cell is visited in both directions, and the shared cache keeps both
    /// directions on one rule object.
    /// </summary>
    public static void MapClearanceMatrixData(IPCB_ClearanceMatrixConstraint clearanceMatrix, ClearanceMatrixData data, IBoardInformationRepository boardInformationRepository, IScopesRepository scopesRepository, IConstraintDocument document)
    {
        if (clearanceMatrix is null)
        {
            var rootScope = scopesRepository.GetDefaultScope(ScopeType.Net);
            IClearanceConstraintData? defaultScopesConstraint = AddClearanceConstraint(document, rootScope);
            var rule = (ClearanceData)CreateRule(RuleType.Clearance, boardInformationRepository);
            MarkClearanceByTypeAsOverriden(rule);
            AddClearanceConstraint(document, defaultScopesConstraint, rootScope, boardInformationRepository.GetDefaultLayerSubScope(), rule);
            return;
        }

        data.Name = clearanceMatrix.GetState_Name();
        FillClearanceMatrixUsedScope(clearanceMatrix, data, scopesRepository, document);
        // The board's layers drive the per-layer loop below, and docLayers supplies the document
        // layer with the same ID for each of them.
        List<IPCB_LayerObject> signalLayers = BoardInformationRepository.GetSignalLayersImpl(clearanceMatrix.GetState_Board())
            .ToList();

        IReadOnlyList<ILayerData> docLayers = boardInformationRepository.GetSignalLayers();
        IScopeData defaultScope = scopesRepository.GetDefaultScope(ScopeType.Net);
        // Lives for one call only. Entries are keyed by from-scope, to-scope and layer key, and
        // each rule is stored under both scope orders.
        Dictionary<(IScopeData, IScopeData, TGapByLayerInfoKey), IRuleData> parsedValues = new Dictionary<(IScopeData, IScopeData, TGapByLayerInfoKey), IRuleData>();

        foreach (IScopeData fromScope in data.UsedScopes)
        {
            // This is the existing constraint when the scope already has one in the document, for
            // example from an earlier import.
            IClearanceConstraintData? fromScopeConstraint = AddClearanceConstraint(document, fromScope);
            foreach (IScopeData toScope in data.UsedScopes)
            {
                // True only for the default-to-default cell. That cell is never skipped, and its
                // rules get every by-type entry marked overridden.
                var toCurrentScope = fromScope.Equals(defaultScope) && toScope.Equals(defaultScope);
                IPCB_ClearanceConstraint rule = clearanceMatrix.GetState_ClearanceRulesInfrastructure()
                    .GetCellRule(
                        fromScope.Name,
                        PcbHelper.GetClearanceMatrixItemTypeByScopeType(fromScope.ScopeType, fromScope.IsClass),
                        toScope.Name,
                        PcbHelper.GetClearanceMatrixItemTypeByScopeType(toScope.ScopeType, toScope.IsClass));

                // A cell whose rule has the same object address as the matrix is skipped, except
                // for the default-to-default cell.
                if (rule.I_ObjectAddress() == clearanceMatrix.I_ObjectAddress() && !toCurrentScope)
                {
                    continue;
                }

                // The front-layer key feeds the Plane layer and the back-layer key feeds the
                // Substrate layer. Both start out as data mapped from the cell's own rule.
                var gapKey = new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.GBLL_SubstrateFrontLayer };
                IRuleData planeRule = GetOrCreateRuleData(parsedValues, fromScope, toScope, gapKey, rule, boardInformationRepository);
                planeRule.SrcBoardName = data.SrcBoardName;
                if (toCurrentScope)
                {
                    MarkClearanceByTypeAsOverriden((ClearanceData)planeRule);
                }

                AddClearanceConstraint(document, fromScopeConstraint, toScope, boardInformationRepository.GetPredefinedLayer(Plane), planeRule);
                gapKey = new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.GBLL_SubstrateBackLayer };
                planeRule = GetOrCreateRuleData(parsedValues, fromScope, toScope, gapKey, rule, boardInformationRepository);
                planeRule.SrcBoardName = data.SrcBoardName;
                AddClearanceConstraint(document, fromScopeConstraint, toScope, boardInformationRepository.GetPredefinedLayer(Substrate), planeRule);
                if (toCurrentScope)
                {
                    MarkClearanceByTypeAsOverriden((ClearanceData)planeRule);
                }

                // The cell rule is assumed to be a gap-by-layer constraint; any other type makes
                // this cast throw InvalidCastException.
                var gapByLayerRule = (IPCB_ClearanceGapByLayerConstraint)rule;

                var frontGapKey = new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.GBLL_SubstrateFrontLayer };
                // Where the cell holds a separate rule for the front or back layer, its values are
                // mapped onto the cached entry for the same scopes and key. When the keys compare
                // equal, that is the object already placed on Plane or Substrate above.
                UpdateSubRuleData(gapByLayerRule, frontGapKey, parsedValues, fromScope, toScope, boardInformationRepository);

                var backGapKey = new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.GBLL_SubstrateBackLayer };
                UpdateSubRuleData(gapByLayerRule, backGapKey, parsedValues, fromScope, toScope, boardInformationRepository);

                foreach (IPCB_LayerObject signalLayer in signalLayers)
                {
                    var layerKey = new TGapByLayerInfoKey { Layer = signalLayer.V7_LayerID() };
                    // Null means the cell has no rule for this layer, so nothing is added for it.
                    IPCB_ClearanceConstraint? layerRule = gapByLayerRule.GetState_RuleOnLayer(layerKey);
                    if (layerRule is null)
                    {
                        continue;
                    }

                    // If the document has no layer with this ID, FirstOrDefault yields null and
                    // that null is passed on as the sub-scope.
                    ILayerData docLayer = docLayers.FirstOrDefault(layer => layer.LayerId == signalLayer.V7_LayerID().ID)!;
                    IRuleData layerRuleData = GetOrCreateRuleData(parsedValues, fromScope, toScope, layerKey, layerRule, boardInformationRepository);
                    layerRuleData.SrcBoardName = data.SrcBoardName;
                    if (toCurrentScope)
                    {
                        MarkClearanceByTypeAsOverriden((ClearanceData)layerRuleData);
                    }

                    // An empty unique ID from the board is ignored, so the rule data's own ID is
                    // left as it is.
                    string ruleUniqueId = layerRule.GetState_UniqueId();
                    if (!string.IsNullOrEmpty(ruleUniqueId))
                    {
                        layerRuleData.SetUniqueIdIfEmpty(ruleUniqueId);
                    }

                    AddClearanceConstraint(document, fromScopeConstraint, toScope, docLayer, layerRuleData);
                }
            }
        }
    }

    /// <summary>
    /// Only entries that are ClearanceByTypeData are flagged. OfType skips any other implementation
    /// of the by-type interface.
    /// </summary>
    private static void MarkClearanceByTypeAsOverriden(ClearanceData clearanceRule)
    {
        foreach (ClearanceByTypeData clearanceByType in clearanceRule.ClearanceByObjectTypeMatrix.Values.OfType<ClearanceByTypeData>())
        {
            clearanceByType.IsOverridden = true;
        }
    }

    /// <summary>
    /// SetPhysicalClearanceDefaultValues calls back here to build the clearance rule it nests, so a
    /// clearance rule always comes with its default values filled in.
    /// </summary>
    public static IRuleData CreateRule(RuleType ruleType, IBoardInformationRepository boardInformationRepository)
    {
        IRuleData ruleData = ConstructRule(ruleType);
        SetDefaultValues(ruleType, ruleData, boardInformationRepository);
        return ruleData;
    }

    /// <summary>
    /// Fills the by-type matrix for every ordered pair of object types except oci_None, and makes
    /// the two orders of a pair share one entry. For example, if (A, B) is created first, it is
    /// stored in the local map under (B, A); when the loop later reaches (B, A), it finds that
    /// object and adds it to the matrix again.
    /// </summary>
    private static void SetClearanceDefaultValues(IRuleData ruleData)
    {
        var clearanceRule = (ClearanceData)ruleData;
        IList<TObjectClearanceId> clearanceTypes = EnumHelper<TObjectClearanceId>.GetValues(TObjectClearanceId.oci_None);
        // Keyed by reverse key, so it is consulted only when the mirrored pair comes up later in
        // the loop.
        Dictionary<ClearanceKey, ClearanceByTypeData> clearanceByTypeMap = [];
        foreach (TObjectClearanceId verticalType in clearanceTypes.Where(clearanceType => clearanceType != TObjectClearanceId.oci_None))
        {
            foreach (TObjectClearanceId horizontalType in clearanceTypes.Where(clearanceType => clearanceType != TObjectClearanceId.oci_None))
            {
                var key = new ClearanceKey(verticalType, horizontalType);
                var reverseKey = new ClearanceKey(horizontalType, verticalType);
                ClearanceByTypeData clearanceByTypeData;
                // An entry that already exists is kept as the same object, but its Minimum is
                // still reset to the default below.
                if (clearanceRule.ClearanceByObjectTypeMatrix.TryGetValue(key, out IClearanceByTypeData? currentByType))
                {
                    clearanceByTypeData = (ClearanceByTypeData)currentByType;
                }
                else
                {
                    if (clearanceByTypeMap.TryGetValue(key, out ClearanceByTypeData? existingClearanceByType))
                    {
                        clearanceByTypeData = existingClearanceByType;
                    }
                    else
                    {
                        clearanceByTypeData = new ClearanceByTypeData(key, clearanceRule);
                        // On the diagonal, key and reverse key are equal; that key is never
                        // visited twice, so this entry is not looked up again.
                        clearanceByTypeMap.Add(reverseKey, clearanceByTypeData);
                    }

                    clearanceRule.ClearanceByObjectTypeMatrix.Add(key, clearanceByTypeData);
                }

                // A via on either side of the pair selects the hole clearance default; every other
                // pair gets the general clearance default.
                if (verticalType == TObjectClearanceId.oci_V7_Via || horizontalType == TObjectClearanceId.oci_V7_Via)
                {
                    clearanceByTypeData.Minimum = Rules.DefaultHoleClearance;
                }
                else
                {
                    clearanceByTypeData.Minimum = Rules.DefaultClearance;
                }
            }
        }

        clearanceRule.NetScope = NetScope.Different;
    }


    /// <summary>
    /// Creates the constraint for a from-scope only once. It returns the existing constraint when the
    /// scope is already present, and the caller passes that result on.
    /// </summary>
    private static IClearanceConstraintData? AddClearanceConstraint(IConstraintDocument document, IScopeData fromScope)
    {
        var constraintsDocument = (ConstraintsDocument)document;
        // A new constraint is built before the lookup and is simply dropped when the scope already
        // has one.
        var constraint = new ClearanceConstraintData(fromScope);
        if (constraintsDocument.ClearanceConstraints.ContainsKey(fromScope))
        {
            return constraintsDocument.ClearanceConstraints[fromScope];
        }

        constraintsDocument.ClearanceConstraints.Add(fromScope, constraint);
        return constraint;
    }

    /// <summary>
    /// Writes the rule under the from-scope's constraint and mirrors it under the to-scope's
    /// constraint, so both scopes see the same rule object for this layer. The constraint argument
    /// must not be null, because its Scope is dereferenced for the mirror.
    /// </summary>
    private static void AddClearanceConstraint(IConstraintDocument document, IClearanceConstraintData? constraint, IScopeData toScope, ILayerData subScope, IRuleData ruleData)
    {
        var constraintsDocument = (ConstraintsDocument)document;
        AddClearanceConstraintsImpl(constraint, toScope, subScope, ruleData);
        // If the to-scope has no constraint yet, its mirror entry is written later, when that
        // scope becomes the from-scope and the cache returns the same rule object.
        if (document.ClearanceConstraints.ContainsKey(toScope))
        {
            AddClearanceConstraintsImpl(document.ClearanceConstraints[toScope], constraint!.Scope, subScope, ruleData);
        }

        constraintsDocument.AddRule(ruleData);
    }

    private static void AddClearanceConstraintsImpl(IClearanceConstraintData? constraint, IScopeData toScope, ILayerData subScope, IRuleData? ruleData)
    {
        var constraintsDocument = (ClearanceConstraintData)constraint!;
        if (!constraintsDocument.ScopesToClearanceRulesMap.ContainsKey(toScope))
        {
            constraintsDocument.ScopesToClearanceRulesMap.Add(toScope, new Dictionary<ILayerData, IRuleData>());
        }

        var layerRules = constraintsDocument.ScopesToClearanceRulesMap[toScope] as Dictionary<ILayerData, IRuleData>;
        // An existing rule on this layer is replaced, so the last write for a scope pair and layer
        // wins.
        if (layerRules?.ContainsKey(subScope) == true)
        {
            layerRules[subScope] = ruleData!;
        }
        else
        {
            layerRules?.Add(subScope, ruleData!);
        }

        MarkAsOverriden(ruleData as ClearanceData);
    }

    /// <summary>
    /// Does nothing when the gap-by-layer rule has no sub-rule for the given key. Otherwise it maps
    /// the sub-rule onto the cached rule data.
    /// </summary>
    private static void UpdateSubRuleData(IPCB_ClearanceGapByLayerConstraint gapByLayerRule, TGapByLayerInfoKey ruleKey, Dictionary<(IScopeData, IScopeData, TGapByLayerInfoKey), IRuleData> parsedValues, IScopeData fromScope, IScopeData toScope,
        IBoardInformationRepository repository)
    {
        IPCB_ClearanceConstraint? planeRule = gapByLayerRule.GetState_RuleOnLayer(ruleKey);
        if (planeRule != null)
        {
            IRuleData planeRuleData = GetOrCreateRuleData(parsedValues, fromScope, toScope, ruleKey, planeRule, repository);
            string ruleUniqueId = planeRule.GetState_UniqueId();
            if (!string.IsNullOrEmpty(ruleUniqueId))
            {
                planeRuleData.SetUniqueIdIfEmpty(ruleUniqueId);
            }

            // Runs after the unique ID is set, and overwrites the cached data's values with those
            // of the layer-specific rule.
            MapPcbRuleToDataImpl(planeRule, planeRuleData, repository);
        }
    }

    /// <summary>
    /// Checks (from, to) first, then (to, from). Only on a miss does it map the board rule and
    /// store the result under both keys.
    /// </summary>
    private static IRuleData GetOrCreateRuleData(Dictionary<(IScopeData, IScopeData, TGapByLayerInfoKey), IRuleData> parsedValues, IScopeData fromScope, IScopeData toScope, TGapByLayerInfoKey layerType, IPCB_ClearanceConstraint rule,
        IBoardInformationRepository repository)
    {
        var key = (fromScope, toScope, layerType);
        var reverseKey = (toScope, fromScope, layerType);
        IRuleData ruleData;
        if (parsedValues.TryGetValue(key, out IRuleData? parsedRuleData))
        {
            ruleData = parsedRuleData;
        }
        else if (parsedValues.TryGetValue(reverseKey, out IRuleData? parsedReverseRuleData))
        {
            ruleData = parsedReverseRuleData;
        }
        else
        {
            ruleData = ConstructNMapRuleData(rule, repository);
            // When from and to are the same scope, key and reverse key are equal. These checks
            // stop the second Add from throwing a duplicate-key exception.
            if (!parsedValues.ContainsKey(key))
            {
                parsedValues.Add(key, ruleData);
            }

            if (!parsedValues.ContainsKey(reverseKey))
            {
                parsedValues.Add(reverseKey, ruleData);
            }
        }

        return ruleData;
    }


    /// <summary>
    /// The default net scope is always the first used scope. Matrix items are then matched to
    /// document scopes by name, scope type and class flag.
    /// </summary>
    private static void FillClearanceMatrixUsedScope(IPCB_ClearanceMatrixConstraint clearanceMatrix, ClearanceMatrixData data, IScopesRepository repository, IConstraintDocument document)
    {
        IScopeData defaultScope = repository.GetDefaultScope(ScopeType.Net);
        data.UsedScopes.Add(defaultScope);
        var netScopeMap = new Dictionary<Tuple<string, ScopeType, bool>, IScopeData>();
        IScopeData componentClassScope = repository.GetDefaultScope(ScopeType.ComponentClass);
        var rootKey = new Tuple<string, ScopeType, bool>(defaultScope.Name, defaultScope.ScopeType, defaultScope.IsClass);
        // FillScopeMap keeps the first scope seen for a key, so on a clash this order makes
        // component class scopes win over component, net class and net scopes.
        FillScopeMap(document, netScopeMap, ScopeType.ComponentClass);
        FillScopeMap(document, netScopeMap, ScopeType.Component);
        FillScopeMap(document, netScopeMap, ScopeType.NetClass);
        FillScopeMap(document, netScopeMap, ScopeType.Net);

        IPCB_MatrixItemEnumerator matrixEnumerator = clearanceMatrix.GetState_ClearanceRulesInfrastructure().GetMatrixItemsEnumerator();
        while (matrixEnumerator.Next())
        {
            string itemName = matrixEnumerator.ItemName();
            ScopeType scopeType;
            scopeType = PcbHelper.GetClearanceScopeTypeByMatrixItemType(matrixEnumerator.ItemType(), out bool isClass);
            var key = new Tuple<string, ScopeType, bool>(itemName, scopeType, isClass);
            // The default net scope is skipped here because it was already added above.
            if (key.Equals(rootKey))
            {
                continue;
            }

            if (netScopeMap.TryGetValue(key, out IScopeData? existingScope))
            {
                // A matching scope is left out when it is the predefined class scope of the
                // component class type.
                if (!existingScope!.IsPredefinedClassScopeOfType(ScopeType.ComponentClass))
                {
                    data.UsedScopes.Add(existingScope);
                }
            }
            else
            {
                // A matrix item with no matching document scope gets a new scope whose ID combines
                // the "Missing|" prefix, the scope type and the item name. It is put under the
                // default component class scope and still counts as a used scope.
                string unavailableRuleId = $"Missing|{scopeType}{itemName}";
                var unavailableData = new ScopeData(scopeType, unavailableRuleId, itemName, isClass, false, true);
                repository.AddScopeToClass(document, unavailableData, componentClassScope);
                data.UsedScopes.Add(unavailableData);
            }
        }
    }

    /// <summary>
    /// Adds each parent scope of the given type and each of its children, and keeps the first scope
    /// seen for any key.
    /// </summary>
    private static void FillScopeMap(IConstraintDocument document, Dictionary<Tuple<string, ScopeType, bool>, IScopeData> netScopeMap, ScopeType scopeType)
    {
        if (document.Scopes.ContainsKey(scopeType))
        {
            foreach (KeyValuePair<IScopeData, IReadOnlyList<IScopeData>?> scopesPair in document.Scopes[scopeType])
            {
                IScopeData parentScope = scopesPair.Key;
                var parentKey = new Tuple<string, ScopeType, bool>(parentScope.Name, parentScope.ScopeType, parentScope.IsClass);
                if (!netScopeMap.ContainsKey(parentKey))
                {
                    netScopeMap.Add(parentKey, parentScope);
                }

                // A null child list is treated as empty.
                foreach (IScopeData childScope in scopesPair.Value ?? [])
                {
                    var childKey = new Tuple<string, ScopeType, bool>(childScope.Name, childScope.ScopeType, childScope.IsClass);
                    if (!netScopeMap.ContainsKey(childKey))
                    {
                        netScopeMap.Add(childKey, childScope);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces any existing layer map with a single entry: the predefined all-layers layer mapped
    /// to a new clearance rule that already has its default values.
    /// </summary>
    private static void SetPhysicalClearanceDefaultValues(IRuleData ruleData, IBoardInformationRepository provider)
    {
        var physicalClearanceRule = (PhysicalClearanceData)ruleData;
        ILayerData defaultLayer = provider.GetPredefinedLayer(AllLayers);
        physicalClearanceRule.LayerToClearancePrimitivesMap.Clear();
        physicalClearanceRule.LayerToClearancePrimitivesMap.Add(defaultLayer, (IClearanceData)CreateRule(RuleType.Clearance, provider));
    }
}
