/*
 * Declares window-layout export and restore over COM. One call returns the export result as a
 * BSTR, and the other two restore from a previous-version index or from a file name.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Saves and restores the window layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayoutSaveLoadManager
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveLayout_ToFileForExport();
        void RestoreLayout_FromPreviousVersion([In] int argVersionIndex);
        void RestoreLayout_FromFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
    }
}
