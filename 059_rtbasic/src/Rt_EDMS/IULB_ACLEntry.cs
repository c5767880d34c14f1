/*
 * Declares an access entry as setters only, so an entry can be filled in but not read back through
 * this interface; permissions travel as a plain int.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// An access entry of the vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ACLEntry
    {
        void SetObjectGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetUserScopeMode(TEDM_ACLUserScopeMode argValue);
        void SetUserScope([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetAllowPermissions(int argValue);
    }
}
