using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Module.DataModels.Rules.Primitives;

/// <summary>
/// A board layer as rules see it: its id, name, colour, kind and place in the stack.
/// </summary>
public class LayerData : ILayerData
{
    public LayerData(uint layerId, string layerName, uint layerColor, string layerNameRaw = null)
    {
        LayerId = layerId;
        LayerName = layerName;
        LayerColor = layerColor;
        LayerNameRaw = layerNameRaw;
    }

    /// <summary>
    /// The board's layer (a TV7_Layer) this layer stands for.
    /// </summary>
    public object Data { get; set; }
    public bool IsMid { get; set; }
    public uint LayerId { get; set; }
    public string LayerName { get; set; }
    public string LayerNameRaw { get; set; }
    public uint LayerColor { get; set; }
    public LayerType LayerType { get; set; }
    public int Order { get; set; }
    public bool IsTop { get; set; }
    public bool IsBottom { get; set; }
}
