/*
 * Translates board clearance and electrical rules into constraint data models, and back again.
 * FillPhysicalClearanceRule builds one clearance entry per layer: the base rule goes under the
 * all-layers entry, then optional overrides for internal planes, mechanical layers and each signal
 * layer. The signal-layer overrides are found through the map that GetLayersMap builds, so that
 * map must exist first. Every entry is marked as overridden as soon as it is added.
 * CreateElectricalRuleTypeMapping registers paired read and write delegates for each electrical
 * rule type, and GetPhysicalUsedScopes resolves the clearance matrix's items into scope objects.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Extensions;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Repositories.Parts;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping;

internal partial class PcbIntegrationMapper
{
    private static void FillPhysicalClearanceRule(
        IPCB_ClearanceConstraint pcbRule,
        IBoardInformationRepository repository,
        ILayerData allLayerData,
        Dictionary<IPCB_LayerObject, ILayerData> layersMap,
        PhysicalClearanceData result,
        bool setUniqueIds = false)
    {
        // The base rule is mapped under allLayerData. Dictionary.Add throws if a key repeats, so
        // allLayerData, the predefined layers and the layersMap values must all be distinct
        // instances.
        result.Comment = pcbRule.GetState_Comment();

        var clearanceData = (ClearanceData)ConstructNMapRuleData(pcbRule, repository);
        result.LayerToClearancePrimitivesMap.Add(allLayerData, clearanceData);
        MarkAsOverriden(clearanceData);

        // The same rule object is cast to its gap-by-layer interface so that per-layer sub-rules
        // can be read from it. A rule that does not implement that interface throws here.
        var clearanceGapLayersRule = (IPCB_ClearanceGapByLayerConstraint)pcbRule;

        var layerInfo = new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.eGapByInternalLayers };
        // A null result means there is no internal-layer override, and nothing is added for it.
        var ruleOnLayer = clearanceGapLayersRule.GetState_RuleOnLayer(layerInfo);
        if (ruleOnLayer != null)
        {
            var layerRuleData = (ClearanceData)ConstructNMapRuleData(ruleOnLayer, repository);
            result.LayerToClearancePrimitivesMap.Add(repository.GetPredefinedLayer(LayerType.InternalPlane), layerRuleData);
            MarkAsOverriden(layerRuleData);
        }

        layerInfo = new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.eGapByMechanicalLayers };
        ruleOnLayer = clearanceGapLayersRule.GetState_RuleOnLayer(layerInfo);
        if (ruleOnLayer != null)
        {
            var layerRuleData = (ClearanceData)ConstructNMapRuleData(ruleOnLayer, repository);
            result.LayerToClearancePrimitivesMap.Add(repository.GetPredefinedLayer(LayerType.Mechanical), layerRuleData);
            MarkAsOverriden(layerRuleData);
        }

        // Each signal layer is looked up by its layer ID. Only layers with their own sub-rule get
        // an entry, so layers without one fall back to the all-layers entry.
        foreach (var layerMapPair in layersMap)
        {
            layerInfo = new TGapByLayerInfoKey { Layer = layerMapPair.Key.V7_LayerID() };
            ruleOnLayer = clearanceGapLayersRule.GetState_RuleOnLayer(layerInfo);
            if (ruleOnLayer != null)
            {
                var layerRuleData = (ClearanceData)ConstructNMapRuleData(ruleOnLayer, repository);
                result.LayerToClearancePrimitivesMap.Add(layerMapPair.Value, layerRuleData);
                MarkAsOverriden(layerRuleData);
            }
        }
    }

    /// <summary>
    /// Sets IsOverridden on every ClearanceByTypeData value in the matrix. A null ruleData, and
    /// matrix values of any other type, are left untouched.
    /// </summary>
    public static void MarkAsOverriden(ClearanceData? ruleData)
    {
        if (ruleData is null)
        {
            return;
        }

        foreach (var clearanceByObjectTypeMatrixValue in ruleData.ClearanceByObjectTypeMatrix.Values.OfType<ClearanceByTypeData>())
        {
            clearanceByObjectTypeMatrixValue.IsOverridden = true;
        }
    }

    private static List<IScopeData> GetPhysicalUsedScopes(
        IConstraintDocument document,
        IPCB_ClearanceMatrixConstraint clearanceMatrix)
    {
        var result = new List<IScopeData>();
        // The key is (item name, scope type, positive flag), so the same name can appear once as a
        // net and once as a net class without colliding.
        var scopeFromIdMap = new Dictionary<Tuple<string, ScopeType, bool>, IScopeData>();

        FillScopeMap(document, scopeFromIdMap, ScopeType.Net);
        FillScopeMap(document, scopeFromIdMap, ScopeType.NetClass);
        FillScopeMap(document, scopeFromIdMap, ScopeType.Layer);

        var matrixItemEnumerator = clearanceMatrix.GetState_SameClearanceRulesInfrastructure().GetMatrixItemsEnumerator();
        while (matrixItemEnumerator.Next())
        {
            var itemId = matrixItemEnumerator.ItemName();
            // The matrix item type is turned into both a scope type and a polarity, and both must
            // match a document scope for the lookup to succeed.
            var itemScopeType = PcbHelper.GetClearanceScopeTypeByMatrixItemType(matrixItemEnumerator.ItemType(), out var isPositive);
            var key = new Tuple<string, ScopeType, bool>(itemId, itemScopeType, isPositive);

            if (scopeFromIdMap.TryGetValue(key, out var scopeData))
            {
                result.Add(scopeData);
            }
            else
            {
                // Items with no matching document scope still appear in the result as placeholder
                // scopes. For example, a net-class item "GND" becomes "Missing|NetClass:GND".
                // These placeholders are not put back into the map, so a repeated missing item
                // creates a new object each time.
                var name = $"Missing|{itemScopeType}:{itemId}";
                scopeData = new ScopeData(itemScopeType, name, itemId, isPositive, false, true);
                result.Add(scopeData);
            }
        }

        // The result keeps the matrix's enumeration order and keeps duplicates.
        return result;
    }

    public static Dictionary<IPCB_LayerObject, ILayerData> GetLayersMap(IPCB_Board board, IBoardInformationRepository boardInformationRepository)
    {
        var result = new Dictionary<IPCB_LayerObject, ILayerData>();

        // Pairs board layer objects with repository layer data by matching numeric layer ID.
        // Layers with no matching data are skipped, and a layer object that appears twice would
        // make Add throw.
        var signalLayersImpl = BoardInformationRepository.GetSignalLayersImpl(board).ToList();
        var signalLayersData = boardInformationRepository.GetSignalLayers();

        foreach (var layer in signalLayersImpl)
        {
            var layerData = signalLayersData.FirstOrDefault(layerData => layerData.LayerId == layer.V7_LayerID().ID);
            if (layerData is not null)
            {
                result.Add(layer, layerData);
            }
        }

        return result;
    }

    private static void CreateElectricalRuleTypeMapping()
    {
        // Clearance data goes through PcbIntegrationMapper.Clearance's pair (FillPhysicalClearanceRule
        // and Construct are another version's names for it; FillPhysicalClearanceRule here is the
        // physical-clearance fill, a different job).
        RegisterDataToPcbMapping<ClearanceData>(PcbIntegrationMapper.MapBoardToClearanceConstraint);
        RegisterPcbToDataMapping<ClearanceData>(PcbIntegrationMapper.MapClearanceConstraintToBoard);

        // Each write delegate checks whether the constraint supports IPCB_Rule1 and sets the
        // priority only when it does. The matching read delegate calls Priority() on the
        // constraint directly.
        RegisterDataToPcbMapping<ShortCircuitData>((data, constraint, provider) =>
        {
            var ruledConstraint = (IPCB_ShortCircuitConstraint)constraint;
            ruledConstraint.SetState_Allowed(data.AllowShortCircuit);

            (ruledConstraint as IPCB_Rule1)?.SetState_Priority(data.Priority);
        });

        RegisterPcbToDataMapping<ShortCircuitData>((constraint, data, provider) =>
        {
            var ruledConstraint = (IPCB_ShortCircuitConstraint)constraint;

            data.Priority = ruledConstraint.Priority();
            data.AllowShortCircuit = ruledConstraint.GetState_Allowed();
        });

        RegisterDataToPcbMapping<UnRoutedNetData>((data, constraint, provider) =>
        {
            var ruledConstraint = (IPCB_BrokenNetRule)constraint;

            ruledConstraint.SetState_CheckBadConnections(data.ChkForIncompleteConnections);
            (ruledConstraint as IPCB_Rule1)?.SetState_Priority(data.Priority);
        });

        RegisterPcbToDataMapping<UnRoutedNetData>((constraint, data, provider) =>
        {
            var ruledConstraint = (IPCB_BrokenNetRule)constraint;

            data.Priority = ruledConstraint.Priority();
            data.ChkForIncompleteConnections = ruledConstraint.GetState_CheckBadConnections();
        });

        RegisterDataToPcbMapping<UnConnectedPinData>((data, constraint, provider) =>
        {
            var ruledConstraint = (IPCB_UnConnectedPinRule)constraint;

            (ruledConstraint as IPCB_Rule1)?.SetState_Priority(data.Priority);
        });

        RegisterPcbToDataMapping<UnConnectedPinData>((constraint, data, provider) =>
        {
            var ruledConstraint = (IPCB_UnConnectedPinRule)constraint;
            data.Priority = ruledConstraint.Priority();
        });

        RegisterDataToPcbMapping<UnpouredPolygonData>((data, constraint, provider) =>
        {
            var ruledConstraint = (IPCB_ModifiedPolygonRule)constraint;

            ruledConstraint.SetState_AllowShelved(data.AllowShelved);
            ruledConstraint.SetState_AllowModified(data.AllowModified);
            (ruledConstraint as IPCB_Rule1)?.SetState_Priority(data.Priority);
        });

        RegisterPcbToDataMapping<UnpouredPolygonData>((constraint, data, provider) =>
        {
            var ruledConstraint = (IPCB_ModifiedPolygonRule)constraint;

            data.Priority = ruledConstraint.Priority();
            data.AllowShelved = ruledConstraint.GetState_AllowShelved();
            data.AllowModified = ruledConstraint.GetState_AllowModified();
        });

        RegisterDataToPcbMapping<CreepageData>((data, constraint, provider) =>
        {
            var ruledConstraint = (IPCB_CreepageRule)constraint;

            // The distance is converted into board coordinates. The read side below converts back
            // through mils, so a value written and then read should come back as the same length,
            // give or take rounding in the coordinate conversion.
            ruledConstraint.SetState_CheckDistance(data.Distance.ToPcbCoords());
            ruledConstraint.SetState_IgnoreInternalLayers(data.IgnoreInternalLayers);
            ruledConstraint.SetState_ApplyToPolygonPour(data.ApplyToPolygonPour);
            (ruledConstraint as IPCB_Rule1)?.SetState_Priority(data.Priority);
        });

        RegisterPcbToDataMapping<CreepageData>((constraint, data, provider) =>
        {
            var ruledConstraint = (IPCB_CreepageRule)constraint;

            data.Priority = ruledConstraint.Priority();
            // Board coordinates are first turned into a mil count, which is then multiplied by the
            // one-mil unit to give a typed length.
            data.Distance = ruledConstraint.GetState_CheckDistance().CoordToMils() * Melnotro.Data.Dimensional.Length.Mil;
            data.IgnoreInternalLayers = ruledConstraint.GetState_IgnoreInternalLayers();
            data.ApplyToPolygonPour = ruledConstraint.GetState_ApplyToPolygonPour();
        });

        RegisterDataToPcbMapping<ZAxisClearanceData>((data, constraint, provider) =>
        {
            var ruledConstraint = (IPCB_ZAxisClearanceRule)constraint;

            ruledConstraint.SetState_ZAxisClearance(data.Distance.ToPcbCoords());
            (ruledConstraint as IPCB_Rule1)?.SetState_Priority(data.Priority);
        });

        RegisterPcbToDataMapping<ZAxisClearanceData>((constraint, data, provider) =>
        {
            var ruledConstraint = (IPCB_ZAxisClearanceRule)constraint;

            data.Priority = ruledConstraint.Priority();
            data.Distance = ruledConstraint.GetState_ZAxisClearance().CoordToMils() * Melnotro.Data.Dimensional.Length.Mil;
        });
    }

    /// <summary>
    /// Returns true when the copper or track sub-cells differ from their base cell, meaning the
    /// per-type detail cannot be collapsed into the base values. Only Minimum is compared.
    /// </summary>
    private static bool IsClearanceInAdvancedMode(ClearanceData data)
    {
        // Despite its name, this array holds every ObjectClearanceType value that is not listed in
        // UnusedClearanceTypes.
        var unusedTypes = Enum.GetValues(typeof(ObjectClearanceType))
            .Cast<ObjectClearanceType>()
            .Except(ConstraintsManager.Contracts.Constants.Rules.UnusedClearanceTypes)
            .ToArray();

        foreach (var otherType in unusedTypes)
        {
            // For each of those types, its clearance against plain Copper is the base. Any cell
            // against an AdvancedCopperParts type with a different Minimum counts as advanced.
            var baseCopperClearance = data.ClearanceByObjectTypeMatrix[new ClearanceKey(otherType, ObjectClearanceType.Copper)];

            if (AdvancedCopperParts.Select(advancedCopperType => data.ClearanceByObjectTypeMatrix[new ClearanceKey(otherType, advancedCopperType)])
                .Any(advancedCopperClearance => advancedCopperClearance.Minimum != baseCopperClearance.Minimum))
            {
                return true;
            }
        }

        // The Tracks-to-Tracks minimum is the base for every pair drawn from AdvancedTrackParts,
        // including a type paired with itself. So a single differing pair, such as one cell at 8
        // against a base of 6, is enough to return true.
        var baseTrackClearance = data.ClearanceByObjectTypeMatrix[new ClearanceKey(ObjectClearanceType.Tracks, ObjectClearanceType.Tracks)];

        foreach (var otherType in AdvancedTrackParts)
        {
            if (AdvancedTrackParts.Select(advancedTrackType => data.ClearanceByObjectTypeMatrix[new ClearanceKey(otherType, advancedTrackType)])
                .Any(advancedTrackClearance => advancedTrackClearance.Minimum != baseTrackClearance.Minimum))
            {
                return true;
            }
        }

        // Every cell matched its base, so the simple copper and track values describe the whole
        // matrix.
        return false;
    }
}
