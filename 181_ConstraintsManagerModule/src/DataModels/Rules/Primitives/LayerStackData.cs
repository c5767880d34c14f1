using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Module.DataModels.Rules.Primitives;

/// <summary>
/// A layer stack (sub-stack) of the board with the layers it holds, keyed by layer id.
/// </summary>
public class LayerStackData : ILayerStackData
{
    public LayerStackData(Guid id, string name)
    {
        Id = id;
        Name = name;
    }

    public Guid Id { get; set; }
    public string Name { get; set; }
    public Dictionary<uint, ILayerData> AvailableLayers { get; } = new();
    IReadOnlyDictionary<uint, ILayerData> ILayerStackData.AvailableLayers => AvailableLayers;
}
