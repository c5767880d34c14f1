using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a layer set given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_LayerSetHelper
    {
        public static IPCB_LayerSet Include(IPCB_LayerSet layerSet, TV7_Layer argL) => layerSet.Include(argL);
    }
}
