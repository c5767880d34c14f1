using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_MaxMinLengthConstraint: the settings of its kind (max min length
    /// constraint) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MaxMinLengthConstraint : IPCB_Rule, IPCB_Primitive
    {
        double GetState_MaxDelay();

        void SetState_MaxDelay(double argValue);

        int GetState_MaxLimit();

        void SetState_MaxLimit(int argValue);

        double GetState_MinDelay();

        void SetState_MinDelay(double argValue);

        int GetState_MinLimit();

        void SetState_MinLimit(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseDelayUnits();

        void SetState_UseDelayUnits([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
