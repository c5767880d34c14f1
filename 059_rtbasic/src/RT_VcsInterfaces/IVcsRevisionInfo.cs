/*
 * Gives a read-only view of one revision: its id, time, user, comment, life-cycle phase and a
 * checked-out flag. The id is a BSTR rather than a number, and the time is a double.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// One revision of a version-controlled file.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsRevisionInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevision();
        double GetDateTime();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComment();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLifeCyclePhase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCheckedOut();
    }
}
