/*
 * Declares a COM-visible, IUnknown-based interface for a wire loop that exposes its standard, its
 * angles, its height and indexed points. Calls are dispatched by vtable slot, so the declaration
 * order must not change.
 */
using System;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("683169F7-163D-46B3-A50E-37ABF0A29C73")]
    public interface IPCB_WireLoopJedec : IPCB_WireLoop
    {
        new IntPtr I_ObjectAddress();

        TWirebondStandard GetProperty_Standard();

        TCoordPoint GetState_Point(int argStartHeight, int argEndHeight, int argLength, int argIndex);

        int GetState_Count();

        double GetProperty_StartAngle();

        double GetProperty_EndAngle();

        int GetProperty_Height();
    }
}
