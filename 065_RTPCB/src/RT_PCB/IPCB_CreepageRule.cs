using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_CreepageRule: the settings of its kind (creepage) that the
    /// comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CreepageRule : IPCB_Rule, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ApplyToPolygonPour();

        void SetState_ApplyToPolygonPour([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_CheckDistance();

        void SetState_CheckDistance(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnoreInternalLayers();

        void SetState_IgnoreInternalLayers([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
