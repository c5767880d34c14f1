/*
 * Pairs a pad shape with a mask layer kind. Name is set only for custom mask layers and is null
 * for the fixed ones.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class PadMaskLayer
{
    public PadMaskLayer(BoardData.MaskLayerType layerType, string name, PadLayerInfo layerInfo)
    {
        LayerType = layerType;
        Name = name;
        LayerInfo = layerInfo;
    }

    public BoardData.MaskLayerType LayerType { get; }

    public string Name { get; }

    public PadLayerInfo LayerInfo { get; }
}
