using System.Collections.Generic;

namespace TeldeZa.Helpers
{
    public static partial class EdpHelper
    {
        /// <summary>
        /// The layers of the design view's visible layer set, in the order IterateAllLayers walks
        /// them; null when the view holds no layer set.
        /// </summary>
        public static List<Basic.TV7_Layer> GetVisibleLayersAsList(this RT_PCB.IPCB_Viewport designView)
        {
            var layerSet = designView.GetState_VisibleLayers();
            if (layerSet == null)
                return null;

            var layers = new List<Basic.TV7_Layer>();
            IterateAllLayers(layer =>
            {
                if (layerSet.Contains(layer))
                    layers.Add(layer);
            });
            return layers;
        }
    }
}
