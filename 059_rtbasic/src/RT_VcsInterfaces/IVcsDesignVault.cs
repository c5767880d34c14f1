using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A design repository of version control.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsDesignVault
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        TCreateKind GetCreateKindKind();
        TProviderType GetProviderType();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultWorkingCopy();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManagedRepositoryGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryAddress();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetActivated();
        TRepositoryType GetRepositoryType();
        /// <summary>Empty when the repository can be used, else the message why not.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Status();
        int Internal_GetRepositoryType();
    }
}
