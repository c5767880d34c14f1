/*
 * Declares a COM collection of impedance profiles, walked by integer index with GetItem or looked
 * up by a BSTR id with GetItemById. Both return ILsmSdkImpedanceProfile interface pointers, and
 * the index crosses as a 32-bit I4.
 */
using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkImpedanceProfileCollection
    {
        /// <summary>
        /// GetCount bounds the indices accepted by GetItem.
        /// </summary>
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkImpedanceProfile GetItem([MarshalAs(UnmanagedType.I4), In] int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkImpedanceProfile GetItemById([In, MarshalAs(UnmanagedType.BStr)] string argId);
    }
}
