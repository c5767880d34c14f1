using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// A layer's name as the board's layer stack names it; its short name without a board or
    /// without a layer object for it.
    /// </summary>
    internal static class BoardObj_Tools
    {
        public static string LayerName(TV7_LayerWrapper aLayer, Board aBoard)
        {
            var layerObject = aBoard?.MasterLayerStack?.Find_DirectOrder(aLayer);
            return layerObject?.Name ?? aLayer.ToConciseString();
        }
    }
}
