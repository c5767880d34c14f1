/*
 * Exposes a split line's two endpoints over COM. They are read one at a time but written together
 * in one call.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    [Guid("64EAD760-9B2C-4D47-A919-E98CBB346E4A")]
    public interface IPCB_SplitBoardRegionLine
    {
        IntPtr I_ObjectAddress();

        TCoordPoint GetState_FromPoint();
        TCoordPoint GetState_ToPoint();
        void SetState_FromToPoints([In] TCoordPoint argFromPoint, [In] TCoordPoint argToPoint);
    }
}
