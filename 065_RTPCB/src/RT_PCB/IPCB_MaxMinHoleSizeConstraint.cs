using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_MaxMinHoleSizeConstraint: the settings of its kind (max min hole
    /// size constraint) that the comparison, the changes applier and the constraints manager read and
    /// set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MaxMinHoleSizeConstraint : IPCB_Rule, IPCB_Primitive
    {
        void SetState_AbsoluteValues([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_MaxLimit(int argValue);

        void SetState_MaxPercent(float argValue);

        void SetState_MinLimit(int argValue);

        void SetState_MinPercent(float argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AbsoluteValues();

        int GetState_MaxLimit();

        double GetState_MaxPercent();

        int GetState_MinLimit();

        double GetState_MinPercent();
    }
}
