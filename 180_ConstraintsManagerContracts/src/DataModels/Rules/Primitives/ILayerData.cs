namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

/// <summary>
/// A board layer as rules see it: its id, name, colour, kind and place in the stack.
/// </summary>
public interface ILayerData
{
    uint LayerId { get; }
    string LayerName { get; }
    string LayerNameRaw { get; }
    uint LayerColor { get; }
    LayerType LayerType { get; }
    int Order { get; }
    bool IsTop { get; }
    bool IsBottom { get; }

    /// <summary>
    /// The board's own layer this layer stands for (its TV7_Layer on a board).
    /// </summary>
    object Data { get; }
}
