using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on an electrical layer given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_ElectricalLayer2Helper
    {
        public static TCopperOrientation GetState_CopperOrientation(IPCB_ElectricalLayer2 layer) => layer.GetState_CopperOrientation();
    }
}
