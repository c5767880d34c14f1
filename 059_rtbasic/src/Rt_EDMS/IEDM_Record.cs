/*
 * Declares the getter and setter pairs shared by vault records, with GUIDs and names as BSTRs and
 * the two dates as doubles.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The fields every vault record has: its GUID, HRID, who created and last changed it and when (OLE Automation dates).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_Record
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Creator and last modifier are each kept as both a GUID and a display name, set
        /// separately, so nothing here keeps the two in step.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCreatedByGUID();
        void SetCreatedByGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCreatedByName();
        void SetCreatedByName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// An OLE Automation date counts days in its whole part and the time of day in its
        /// fraction, so 2.25 is two days and six hours past the epoch.
        /// </summary>
        double GetCreatedDate();
        void SetCreatedDate([In] double argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastModifiedByGUID();
        void SetLastModifiedByGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastModifiedByName();
        void SetLastModifiedByName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        double GetLastModifiedDate();
        void SetLastModifiedDate([In] double argValue);
    }
}
