using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A signal (routing) layer of the board's stack, with the placement of components on it, for the
    /// layer stack export (101) and the HyperLynx connector (254).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SignalLayer : IPCB_ElectricalLayer
    {
        void SetState_ComponentPlacement(TComponentPlacementType argValue);
    }
}
