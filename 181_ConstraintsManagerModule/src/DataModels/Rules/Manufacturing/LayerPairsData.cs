/*
 * Models a layer-pairs rule whose only setting is whether layer pair settings are enforced. The
 * rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// A layer-pairs rule.
/// </summary>
public class LayerPairsData : RuleData, ILayerPairsData
{
    public override RuleType RuleType => RuleType.LayerPairs;

    public bool EnforceLayerPairSettings { get; set; }
}
