using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_AcuteAngle: the settings of its kind (acute angle) that the
    /// comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_AcuteAngle : IPCB_Rule, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CheckTracksOnly();

        void SetState_CheckTracksOnly([MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_Minimum();

        void SetState_Minimum(double argValue);
    }
}
