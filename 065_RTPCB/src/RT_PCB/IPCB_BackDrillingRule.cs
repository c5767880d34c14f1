using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_BackDrillingRule: the settings of its kind (back drilling) that the
    /// comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BackDrillingRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_BackDrillOverSize();

        void SetState_BackDrillOverSize(int argValue);

        int GetState_BackDrillOverSizeNegativeTolerance();

        void SetState_BackDrillOverSizeNegativeTolerance(int argValue);

        int GetState_BackDrillOverSizePositiveTolerance();

        void SetState_BackDrillOverSizePositiveTolerance(int argValue);

        int GetState_MaxStubLength();

        void SetState_MaxStubLength(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseBottomLayer();

        void SetState_UseBottomLayer([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseTopLayer();

        void SetState_UseTopLayer([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
