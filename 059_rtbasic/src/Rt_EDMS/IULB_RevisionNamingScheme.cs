/*
 * Declares, as a COM interface based on IUnknown, read-only access to a revision naming scheme. It
 * exposes the scheme's GUID and HRID strings and a flag for control per content type. Content type
 * links are found by index or by content type GUID, and levels by index.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A revision naming scheme: its levels, from the first (lowest) up.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_RevisionNamingScheme
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        /// <summary>
        /// The MarshalAs I1 makes the bool cross COM as a single byte instead of using default bool
        /// marshalling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetControlPerContentType();
        int GetContentTypeLinkCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ContentTypeLink GetContentTypeLink([In] int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ContentTypeLink FindContentTypeLink([In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID);
        int GetLevelCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_RevisionNameLevel GetLevel([In] int argIndex);
    }
}
