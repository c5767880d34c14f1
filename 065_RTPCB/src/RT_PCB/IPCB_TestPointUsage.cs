using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_TestPointUsage: the settings of its kind (test point usage) that the
    /// comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_TestPointUsage : IPCB_Rule, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowMultipleOnNet();

        void SetState_AllowMultipleOnNet([MarshalAs(UnmanagedType.I1)] bool argValue);

        TTestpointValid GetState_Valid();

        void SetState_Valid(TTestpointValid argValue);
    }
}
