namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

/// <summary>
/// A layer stack (sub-stack) of the board with the layers it holds, keyed by layer id.
/// </summary>
public interface ILayerStackData
{
    Guid Id { get; }
    string Name { get; }
    IReadOnlyDictionary<uint, ILayerData> AvailableLayers { get; }
}
