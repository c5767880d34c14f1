using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's via shielding smart union: its options.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViaShieldingSU : IPCB_SmartUnionObject, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaShieldingOptions GetState_Options();

        /// <summary>
        /// Whether vias have been placed for the shielding.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsFilled();

        void SetState_IsFilled([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
