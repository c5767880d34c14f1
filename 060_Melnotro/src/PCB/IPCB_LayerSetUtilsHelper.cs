using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on the layer-set utilities given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_LayerSetUtilsHelper
    {
        public static IPCB_LayerSet CreateLayerSet(IPCB_LayerSetUtils utils) => utils.CreateLayerSet();

        public static IPCB_LayerSet EmptySet(IPCB_LayerSetUtils utils) => utils.EmptySet();

        public static IPCB_LayerSet Factory(IPCB_LayerSetUtils utils, TV7_Layer argL) => utils.Factory(argL);
    }
}
