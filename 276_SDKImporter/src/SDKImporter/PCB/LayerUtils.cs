using System.Collections.Generic;

namespace SDKImporter.PCB
{
    /// <summary>
    /// A layer of the host's boards that a source layer can be mapped to (the layer map's choices).
    /// </summary>
    internal class MelnotroLayerRecord
    {
        public MelnotroLayerRecord(global::PCB.V7_Layer layer)
        {
            LayerV7 = layer;
        }

        public global::PCB.V7_Layer LayerV7 { get; private set; }

        public global::PCB.V7_Layer MelnotroLayer => LayerV7;

        public string DisplayText => MelnotroLayerHelper.DisplayText(LayerV7);
    }

    internal class MelnotroLayerList : List<MelnotroLayerRecord>
    {
    }

    internal static class MelnotroLayerHelper
    {
        /// <summary>
        /// The layer's name as the layer map shows it; no layer shows as empty text.
        /// </summary>
        public static string DisplayText(global::PCB.V7_Layer layer)
        {
            return layer == null || layer.ID == 0 ? string.Empty : layer.ToString();
        }
    }

    internal static class LayerUtils
    {
        /// <summary>
        /// Adds a record for each layer of the host's boards (every layer but "no layer").
        /// </summary>
        public static void GetAvailableMelnotroLayers(MelnotroLayerList layers)
        {
            for (var layer = RT_PCB.TV6_LayerConsts.First; layer <= RT_PCB.TV6_LayerConsts.Last; layer++)
            {
                if (layer != RT_PCB.TV6_Layer.eNoLayer)
                    layers.Add(new MelnotroLayerRecord(new global::PCB.V7_Layer(layer)));
            }
        }
    }

    /// <summary>
    /// A drill pair's low and high layer ids; two pairs of the same ids are equal.
    /// </summary>
    internal struct IDPair
    {
        public IDPair(uint lowLayerId, uint highLayerId)
        {
            LowLayerId = lowLayerId;
            HighLayerId = highLayerId;
        }

        public uint LowLayerId { get; }

        public uint HighLayerId { get; }
    }
}
