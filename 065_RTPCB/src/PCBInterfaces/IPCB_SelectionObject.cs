/*
 * Declares a COM interface for one selection entry: an integer id, a name returned as a BSTR, and
 * an enabled flag that can be read and set.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    [Guid("8892FCA9-7E4F-4CA1-933E-3178EFB1EC95")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IPCB_SelectionObject
    {
        int GetState_SelectionObjectId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
