/*
 * Padstack definition: name, usage, drill data, the layer span it covers, summary and
 * internal/adjacent pad shapes, and its per-layer mask and design lists. It is chained through
 * Next.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class PadStack : BaseObject, INext<PadStack>
{
    public PadStack(string name, PadStackUsage usage, PadDrillInfo drillInfo, int startLayer, int numLayers, bool suppressUnConnectedInternalPads, PadLayerInfo summary, PadDesignLayer internalLayer, PadLayerInfo adjacentLayer, List<PadMaskLayer> maskLayers, List<PadDesignLayer> designLayers)
    {
        Name = name;
        Usage = usage;
        DrillInfo = drillInfo;
        StartLayer = startLayer;
        NumLayers = numLayers;
        SuppressUnConnectedInternalPads = suppressUnConnectedInternalPads;
        Summary = summary;
        InternalLayer = internalLayer;
        AdjacentLayer = adjacentLayer;
        // Both lists are stored by reference, so later changes made by the caller show up here.
        MaskLayers = maskLayers;
        DesignLayers = designLayers;
    }

    public string Name { get; }

    public PadStackUsage Usage { get; }

    public PadDrillInfo DrillInfo { get; }

    public int StartLayer { get; }

    public int NumLayers { get; }

    public bool SuppressUnConnectedInternalPads { get; }

    public PadLayerInfo Summary { get; }

    public PadDesignLayer InternalLayer { get; }

    public PadLayerInfo AdjacentLayer { get; }

    public List<PadMaskLayer> MaskLayers { get; }

    public List<PadDesignLayer> DesignLayers { get; }

    public PadStack Next { get; set; }
}
