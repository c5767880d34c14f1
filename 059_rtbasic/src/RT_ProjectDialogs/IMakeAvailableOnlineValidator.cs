/*
 * Declares a COM contract of three checks, each returning a one-byte boolean. One covers a given
 * project, one covers a target design vault, and one covers switching a project path to VCS.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CC8480D9-377D-4E46-A12E-766DE50F1132")]
    public interface IMakeAvailableOnlineValidator
    {
        /// <summary>
        /// Besides the boolean, two out parameters return an error text and a separate flag for
        /// external-file errors.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanMigrateProject(
            [In] [MarshalAs(UnmanagedType.Interface)]
            IDXPProject argProject,
            [MarshalAs(UnmanagedType.BStr)] out string argError,
            [MarshalAs(UnmanagedType.I1)] out bool argExternalFilesError);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanMigrateTo(
            [In] [MarshalAs(UnmanagedType.Interface)]
            IVcsDesignVault argTargetDesignVault);

        /// <summary>
        /// Takes the project as a BSTR path rather than an object and returns only an error text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanSwitchProjectToVCS(
            [In] [MarshalAs(UnmanagedType.BStr)]
            string argProjectPath,
            [MarshalAs(UnmanagedType.BStr)] out string argError);
    }
}
