/*
 * Declares an IUnknown-only COM interface that, given an IProject, returns a one-byte marshaled
 * boolean and creates IWSM_IniFileImportExport objects for database-update and library-update
 * project options.
 */
using System.Runtime.InteropServices;

using RT_Workspace;

namespace WS_Interfaces
{
    //! Allows creation of IWSM_IniFileImportExport objects used in document and other options for library and database update
    [Guid("3004F0CE-748D-4D72-A4EC-69E0DE8BC9DC"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_DatabaseUpdateManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool AvailableDatabaseLinks([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);

        /// <summary>
        /// Each factory takes the project as an input-only interface pointer and returns an
        /// IWSM_IniFileImportExport interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_IniFileImportExport CreateDatabaseUpdateProjectOptions([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_IniFileImportExport CreateLibraryUpdateProjectOptions([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);
    }
}
