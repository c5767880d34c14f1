using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Module.SchIntegrations;

/// <summary>
/// How the schematic's constraint store names a board layer: a layer type number and a layer id.
/// The importer keys its layer map by (id, (LayerType)type), the exporter writes both to the
/// clearance matrix constraints, so the two read the same pair back.
/// </summary>
internal static class SchRuleUtils
{
    public static bool TryDefineLayerDetails(ILayerData layer, out int layerType, out uint layerId)
    {
        if (layer == null)
        {
            layerType = 0;
            layerId = 0;
            return false;
        }

        layerType = (int)layer.LayerType;
        layerId = layer.LayerId;
        return true;
    }
}
