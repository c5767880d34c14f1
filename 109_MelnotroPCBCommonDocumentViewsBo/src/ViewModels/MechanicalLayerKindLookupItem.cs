using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    /// <summary>A mechanical layer kind as the layer editor lists it: the kind and its description.</summary>
    public class MechanicalLayerKindLookupItem
    {
        public MechanicalLayerKindLookupItem(TMechanicalLayerKind layerKind, string layerKindName)
        {
            LayerKind = layerKind;
            LayerKindName = layerKindName;
        }

        public TMechanicalLayerKind LayerKind { get; }

        public string LayerKindName { get; }

        public override string ToString() => LayerKindName;
    }
}
