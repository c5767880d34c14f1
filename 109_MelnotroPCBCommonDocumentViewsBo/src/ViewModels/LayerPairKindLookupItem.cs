using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    /// <summary>A layer pair kind as the pair editor lists it: the kind and its description.</summary>
    public class LayerPairKindLookupItem
    {
        public LayerPairKindLookupItem(TMechanicalLayerPairKind pairKind, string pairKindName)
        {
            PairKind = pairKind;
            PairKindName = pairKindName;
        }

        public TMechanicalLayerPairKind PairKind { get; }

        public string PairKindName { get; }

        public override string ToString() => PairKindName;
    }
}
