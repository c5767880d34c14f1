/*
 * Declares an async result whose entries arrive as a SAFEARRAY of IUnknown pointers, marshalled
 * into a managed IULB_ACLEntry array.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Access entries of the vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ACLEntriesResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)]
        IULB_ACLEntry[] GetACLEntries();
    }
}
