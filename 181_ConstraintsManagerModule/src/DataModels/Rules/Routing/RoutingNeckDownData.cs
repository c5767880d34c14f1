/*
 * Holds a neck-down rule as a map from layer id to per-layer data. CopyFrom replaces that map with
 * fresh per-layer objects built from another neck-down rule.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// A routing neck-down rule: the neck-down length per signal layer, keyed by layer id.
/// </summary>
public class RoutingNeckDownData : RuleData, IRoutingNeckDownData
{
    public override RuleType RuleType => RuleType.RoutingNeckDown;

    public Dictionary<uint, IRoutingNeckDownByLayerData> LayersDataMap { get; } = new();
    IReadOnlyDictionary<uint, IRoutingNeckDownByLayerData> IRoutingNeckDownData.LayersDataMap => LayersDataMap;

    public bool CopyFrom(IRuleData source)
    {
        // A rule of any other type returns false and leaves this rule's layers untouched.
        if (source is not RoutingNeckDownData rule)
        {
            return false;
        }
        // Clearing first drops layers the source lacks. Add cannot meet a key that is already
        // present, because the source map's keys are unique.
        LayersDataMap.Clear();
        foreach (var pair in rule.LayersDataMap)
        {
            var layer = pair.Value;
            // Each entry is a new object built with this rule passed in, so setting its properties
            // later leaves the source's layer entry unchanged.
            LayersDataMap.Add(pair.Key, new RoutingNeckDownByLayerData(this)
            {
                Order = layer.Order,
                LayerId = layer.LayerId,
                LayerName = layer.LayerName,
                LayerColor = layer.LayerColor,
                LayerType = layer.LayerType,
                Length = layer.Length
            });
        }
        return true;
    }
}
