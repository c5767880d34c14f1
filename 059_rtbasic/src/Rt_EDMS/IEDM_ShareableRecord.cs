/*
 * Declares the four rights flags of a record as one-byte booleans, each with a getter and a
 * setter.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A vault record with the rights the signed-in user has on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_ShareableRecord
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanRead();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanUpdate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanCreate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanDelete();
        /// <summary>
        /// IULB_ItemRevision declares these same four setters without deriving from this interface,
        /// and has no getters for them.
        /// </summary>
        void SetCanRead([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCanUpdate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCanCreate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCanDelete([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
