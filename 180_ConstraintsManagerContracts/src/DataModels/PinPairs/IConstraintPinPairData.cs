namespace ConstraintsManager.Contracts.DataModels.PinPairs;

/// <summary>
/// A pin pair generated from an xNet's nodes: its net, its two pads and the primitives between
/// them.
/// </summary>
public interface IConstraintPinPairData
{
    string NetName { get; }
    string SourceDesignator { get; }
    string DestinationDesignator { get; }
    IReadOnlyList<string> PrimitivesUniqueIds { get; }
}
