using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a master layer stack given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_MasterLayerStack2Helper
    {
        public static IPCB_MechanicalLayer GetMechanicalLayer(IPCB_MasterLayerStack2 layerStack, int argIndexInMechanicalFamily) => layerStack.GetMechanicalLayer(argIndexInMechanicalFamily);
    }
}
