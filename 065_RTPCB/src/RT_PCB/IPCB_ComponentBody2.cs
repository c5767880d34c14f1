using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's component body with mesh parts: a part's DRC switch and opacity, read and set by the part's name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ComponentBody2 : IPCB_ComponentBody, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPartDRCEnabled(string argPartName);

        float GetPartOpacity(string argPartName);

        void SetPartDRCEnabled(string argPartName, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetPartOpacity(string argPartName, float argValue);
    }
}
