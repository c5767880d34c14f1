/*
 * Exposes one managed project as a COM object with paired getters and setters. They cover its text
 * fields, two timestamps stored as OLE automation doubles, an access type, a download flag and a
 * read-only list of parameters. Every string crosses as a BSTR and every bool as one byte. The
 * interface derives straight from IUnknown, so callers bind each method by its vtable slot, and
 * the declaration order below is part of the contract.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A managed project of the vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_ManagedProject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectType();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryPath();
        void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProjectType([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetRepositoryGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetRepositoryPath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// GetGUID and SetGUID come after the repository setters rather than with the other
        /// getters, and their slots depend on that position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>Times are OLE automation dates.</summary>
        double GetCreatedAt();
        /// <summary>
        /// Takes the same OLE automation form: the whole part counts days and the fraction the time
        /// of day, so adding 0.5 moves the value on by twelve hours; DateTime.ToOADate and
        /// FromOADate convert it.
        /// </summary>
        void SetCreatedAt(double argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCreatedByGUID();
        void SetCreatedByGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Uses the same OLE automation date form as the created time.
        /// </summary>
        double GetLastModifiedAt();
        void SetLastModifiedAt(double argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastModifiedByGUID();
        void SetLastModifiedByGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The enum crosses by its underlying integer value, so its numbering must match the native
        /// side's.
        /// </summary>
        TManagedProjectAccessType GetAccessType();
        void SetAccessType(TManagedProjectAccessType argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSourceProjectGUID();
        void SetSourceProjectGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanDownload();
        /// <summary>
        /// The parameter also carries I1, so the flag travels as one byte both ways.
        /// </summary>
        void SetCanDownload([MarshalAs(UnmanagedType.I1)] bool argValue);

        // The project's parameters (IEDMS_ManagedProjectParameter items).
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetParameters();
    }
}
