using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The layer keys a gap-by-layer clearance rule holds rules for, by index.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ClearanceGapByLayerConstraintItems
    {
        int GetCount();

        TGapByLayerInfoKey GetKey(int argIndex);
    }
}
