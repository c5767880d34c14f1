using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a board's printed-electronics stack given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPrintedElectronicsHelper
    {
        public static IPCB_LayerSet GetElectricalLayers(IPrintedElectronics printedElectronics) => printedElectronics.GetElectricalLayers();
    }
}
