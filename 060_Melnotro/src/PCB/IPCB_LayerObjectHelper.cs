using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a layer object given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_LayerObjectHelper
    {
        public static TV7_Layer V7_LayerID(IPCB_LayerObject layer) => layer.V7_LayerID();

        public static TV6_Layer V6_LayerID(IPCB_LayerObject layer) => layer.V6_LayerID();
    }
}
