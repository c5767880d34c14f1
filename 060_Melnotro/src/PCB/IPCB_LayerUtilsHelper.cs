using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on the PCB server's layer utilities given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_LayerUtilsHelper
    {
        public static TV7_Layer MechanicalLayer(IPCB_LayerUtils utils, uint argI) => utils.MechanicalLayer(argI);
    }
}
