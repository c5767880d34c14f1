/*
 * Declares a COM contract for an open-project dialog with two entry points. Both take the same
 * focused-category string and return the same out values: a document path, a VCS project file
 * name, several GUID strings, a document kind, a repository path, a working copy directory, a
 * design vault, a parameter list and a project source value. Run2 differs from Run only in its
 * trailing out flag named for loading history.
 */
using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using RT_VcsInterfaces;
using Rt_EDMS;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A9D4A4BC-BE9F-49E4-9A11-CBD4CBB79E39")]
    public interface IOpenProjectDialog
    {
        /// <summary>
        /// Every result comes back through an out parameter, and the return value is only the
        /// one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run(
            [In] [MarshalAs(UnmanagedType.BStr)] string argFocusedCategory,
            [MarshalAs(UnmanagedType.BStr)] out string argDocumentPath,
            [MarshalAs(UnmanagedType.BStr)] out string argVCSProjectFileName,
            [MarshalAs(UnmanagedType.BStr)] out string argManagedProjectGUID,
            [MarshalAs(UnmanagedType.BStr)] out string argSubjectGUID,
            [MarshalAs(UnmanagedType.BStr)] out string argServerGUID,
            [MarshalAs(UnmanagedType.BStr)] out string argDocumentKind,
            [MarshalAs(UnmanagedType.BStr)] out string argProjectRepositoryPath,
            [MarshalAs(UnmanagedType.BStr)] out string argWorkingCopyDir,
            [MarshalAs(UnmanagedType.Interface)] out IVcsDesignVault argVcsDesignVault,
            [MarshalAs(UnmanagedType.Interface)] out IInterfaces argProjectParameters,
            out TManagedProjectSource argProjectSource
            );

        /// <summary>
        /// Run2 is declared after Run, so Run keeps its vtable slot and callers bound only to Run
        /// are unaffected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run2(
            [In] [MarshalAs(UnmanagedType.BStr)] string argFocusedCategory,
            [MarshalAs(UnmanagedType.BStr)] out string argDocumentPath,
            [MarshalAs(UnmanagedType.BStr)] out string argVCSProjectFileName,
            [MarshalAs(UnmanagedType.BStr)] out string argManagedProjectGUID,
            [MarshalAs(UnmanagedType.BStr)] out string argSubjectGUID,
            [MarshalAs(UnmanagedType.BStr)] out string argServerGUID,
            [MarshalAs(UnmanagedType.BStr)] out string argDocumentKind,
            [MarshalAs(UnmanagedType.BStr)] out string argProjectRepositoryPath,
            [MarshalAs(UnmanagedType.BStr)] out string argWorkingCopyDir,
            [MarshalAs(UnmanagedType.Interface)] out IVcsDesignVault argVcsDesignVault,
            [MarshalAs(UnmanagedType.Interface)] out IInterfaces argProjectParameters,
            out TManagedProjectSource argProjectSource,
            [MarshalAs(UnmanagedType.I1)] out bool argNeedLoadHistory
            );

    }
}
