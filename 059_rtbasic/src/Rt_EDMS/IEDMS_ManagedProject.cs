using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A managed project of the vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_ManagedProject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectType();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryPath();
    }
}
