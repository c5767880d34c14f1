using System.Linq;

namespace Melnotro.Importers.Expedition.Utils
{
    /// <summary>
    /// Defined method extensions for <see cref="RT_PCB.IPCB_Board"/> class.
    /// </summary>
    public static class BoardExtensions
    {
        /// <summary>
        /// Sets layer kinds for mechanical layes. 
        /// </summary>
        /// <param name="board"><see cref="RT_PCB.IPCB_Board"/> to set attributes.</param>
        /// <param name="map">Mapping list</param>
        public static void SetMechanicalLayerKindMapping(this RT_PCB.IPCB_Board board, RT_PCB.TMechanicalLayerToKindItem[] map) 
        {
            // must not set up layers which have been set up in lybrary preference       
            var library = board as PCBInterfaces.IPCB_Board2;
            // Only library documents skip these kinds; on a normal board every mapping entry is
            // applied, and a board that is not an IPCB_Board2 is treated as a normal board.
            if (library != null && library.GetState_IsLibrary())
            {
                // The filter builds a new array, so the caller's map array is never changed.
                map = map.Where(x => {
                    switch (x.Kind)
                    {
                        case RT_PCB.TMechanicalLayerKind.mlAssemblyTop:
                        case RT_PCB.TMechanicalLayerKind.mlAssemblyBottom:
                        case RT_PCB.TMechanicalLayerKind.ml3DBodyTop:
                        case RT_PCB.TMechanicalLayerKind.ml3DBodyBottom:
                        case RT_PCB.TMechanicalLayerKind.mlGluePointsTop:
                        case RT_PCB.TMechanicalLayerKind.mlGluePointsBottom:
                            return false;
                        default:
                            return true;
                    }
                }).ToArray();
            }

            // The layer stack is fetched once and reused for every mapping entry.
            var layerStack = board.GetState_LayerStack();
            foreach (var pair in map) 
            {
                // Entries whose layer is not mechanical, or has no mechanical layer object in the
                // stack, are skipped without error, so a partial map is allowed.
                var layer = Common.Utils.V7LayerHelper.ToV7(pair.Layer);
                if (layer.IsMechanicalLayer()) 
                {
                    var mechanicalLayer = layerStack.LayerObject(layer.Data) as RT_PCB.IPCB_MechanicalLayer;
                    if (mechanicalLayer != null) 
                    {
                        mechanicalLayer.SetState_Kind(pair.Kind);
                    }
                }
            }
        }
    }
}
