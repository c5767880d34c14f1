using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IHyperlink: a schematic text object (labels and those drawn like them) that can
    /// carry a URL.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHyperlink
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Url();
        void SetState_Url([MarshalAs(UnmanagedType.BStr)] String value);
    }
}
