using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The hole size rule with its limits read back as well as set (038's hole size mapping): the
    /// absolute limits in coordinates, or the limits in percent when AbsoluteValues is off.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MaxMinHoleSizeConstraintEx : IPCB_MaxMinHoleSizeConstraint
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AbsoluteValues();

        int GetState_MaxLimit();

        float GetState_MaxPercent();

        int GetState_MinLimit();

        float GetState_MinPercent();
    }
}
