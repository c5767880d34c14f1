using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// An electrical layer with the side its copper faces, for the layer stack export (101) and the
    /// bottom-side test of the power analyzer (237).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ElectricalLayer2 : IPCB_ElectricalLayer
    {
        TCopperOrientation GetState_CopperOrientation();

        void SetState_CopperOrientation(TCopperOrientation argValue);
    }
}
