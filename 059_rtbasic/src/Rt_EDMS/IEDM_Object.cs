/*
 * Declares the copy calls a vault object offers; both take or return only the base IEDM_Object, so
 * callers cast to a derived interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// An object of a vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_Object
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_Object Replicate();
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IEDM_Object argObject);
    }
}
