using System;
using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// The full identity of a vault item revision: the vault, the item and the revision.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFullItemGUID
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemRevisionGUID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsComplete();
    }
}
