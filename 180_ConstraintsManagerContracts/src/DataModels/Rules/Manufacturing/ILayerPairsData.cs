namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// A layer-pairs rule.
/// </summary>
public interface ILayerPairsData : IRuleData
{
    bool EnforceLayerPairSettings { get; }
}
