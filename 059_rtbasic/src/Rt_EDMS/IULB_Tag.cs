/*
 * Declares, as a COM interface based on IUnknown, get and set calls for a tag's GUID, HRID and
 * parent tag GUID, and a setter alone for its tag family GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A vault tag (a component type): its identity, name, family and parent tag.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_Tag
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argHRID);
        /// <summary>
        /// The family GUID can only be written through this interface, since no getter for it
        /// exists here.
        /// </summary>
        void SetTagFamilyGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParentTagGUID();
        void SetParentTagGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
    }
}
