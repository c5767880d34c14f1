/*
 * Translates a board neck-down rule into per-layer module data and fills new neck-down and
 * wirebond rules with default values. SetNeckDownValue reads one layer's maximum length from the
 * board rule. The two default setters cast a generic rule to its concrete type and fill it from
 * shared rule constants.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.PuddleJumper;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.Spacing;
using ConstraintsManager.Contracts.DataModels.Rules.SpacingMatrices;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.PuddleJumper;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Spacing;
using ConstraintsManager.Module.DataModels.Rules.SpacingMatrices;
using RT_PCB;
using Contracts = ConstraintsManager.Contracts;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping;

internal partial class PcbIntegrationMapper
{
    private static void SetNeckDownValue(IPCB_RoutingNeckDownRule routingNeckDown, Basic.TV7_Layer layer,
        RoutingNeckDownByLayerData layerDataInternal)
    {
        var data = routingNeckDown.GetState_MaxLength().GetData(layer);
        // A negative stored length means this layer has no value, so the entry gets the default
        // Length rather than a converted negative distance.
        if (data < 0)
        {
            layerDataInternal.Length =
                default;
            return;
        }
        // Board coordinates are first converted to mils, then multiplied by Length.Mil to give a
        // dimensional length.
        layerDataInternal.Length = PcbHelper.CoordToMils(data) * Length.Mil;
    }

    private static void SetRoutingNeckDownDefaultValues(IRuleData ruleData, IBoardInformationRepository boardInformationRepository)
    {
        // The cast throws InvalidCastException if the caller passes a rule of another type.
        var newRuleData = (RoutingNeckDownData)ruleData;
        // Each signal layer gets one entry, keyed by LayerId. The entry copies the layer's
        // identity and display fields and starts at the shared default neck-down length.
        foreach (var signalLayer in boardInformationRepository.GetSignalLayers())
        {
            var newLayerData = new RoutingNeckDownByLayerData(newRuleData);
            newLayerData.Order = signalLayer.Order;
            newLayerData.LayerId = signalLayer.LayerId;
            newLayerData.LayerName = signalLayer.LayerName;
            newLayerData.LayerColor = signalLayer.LayerColor;
            newLayerData.LayerType = signalLayer.LayerType;
            newLayerData.Length = Contracts.Constants.Rules.NeckDownLengthDefaultLength;
            newRuleData.LayersDataMap.Add(signalLayer.LayerId, newLayerData);
        }
    }

    private static void SetWirebondDefaultValues(IRuleData ruleData)
    {
        // Only these four wirebond values are set here; other fields keep whatever the new rule
        // already holds.
        var newRuleData = (WirebondData)ruleData;
        newRuleData.WireToWire = Contracts.Constants.Rules.DefaultWireToWire;
        newRuleData.BondFingerMargin = Contracts.Constants.Rules.DefaultBondFingerMargin;
        newRuleData.MaxWireLength = Contracts.Constants.Rules.DefaultMaxWireLength;
        newRuleData.MinWireLength = Contracts.Constants.Rules.DefaultMinWireLength;
    }
}
