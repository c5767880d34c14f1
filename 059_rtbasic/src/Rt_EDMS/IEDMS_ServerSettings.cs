/*
 * Read-only COM view of one saved enterprise-server entry: strings come back as BSTRs and flags as
 * one-byte booleans, and nothing here sets them.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The saved settings of one enterprise server: its address, vault, sign-in and browsing options.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_ServerSettings
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHostName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPassword();
        /// <summary>
        /// UnmanagedType.I1 marshals each flag as a single byte, so native code must read one byte,
        /// not a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNtlmLogin();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUnifiedLogin();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowSystemFolders();
    }
}
