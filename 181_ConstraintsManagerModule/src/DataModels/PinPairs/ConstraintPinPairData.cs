using ConstraintsManager.Contracts.DataModels.PinPairs;

namespace ConstraintsManager.Module.DataModels.PinPairs;

/// <summary>
/// A pin pair of a net: its source and destination pads and the unique ids of the primitives on
/// the path between them.
/// </summary>
public class ConstraintPinPairData : IConstraintPinPairData
{
    public ConstraintPinPairData(string netName, string sourceDesignator, string destinationDesignator, IReadOnlyList<string> primitivesUniqueIds)
    {
        NetName = netName;
        SourceDesignator = sourceDesignator;
        DestinationDesignator = destinationDesignator;
        PrimitivesUniqueIds = primitivesUniqueIds;
    }

    public string NetName { get; }
    public string SourceDesignator { get; }
    public string DestinationDesignator { get; }
    public IReadOnlyList<string> PrimitivesUniqueIds { get; }
}
