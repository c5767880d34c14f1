using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A repository the server knows: its provider and its address.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVCSRepository
    {
        RT_VcsInterfaces.TProviderType GetProvider();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPath();
    }
}
