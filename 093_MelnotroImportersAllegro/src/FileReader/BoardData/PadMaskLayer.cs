/*
 * Mask layer of a pad: its type, name and shape.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class PadMaskLayer
{
    public PadMaskLayer(MaskLayerType layerType, string name, PadLayerInfo layerInfo)
    {
        LayerType = layerType;
        Name = name;
        LayerInfo = layerInfo;
    }

    public MaskLayerType LayerType { get; }

    public string Name { get; }

    public PadLayerInfo LayerInfo { get; }
}
