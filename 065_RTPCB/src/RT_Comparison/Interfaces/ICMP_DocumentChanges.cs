/*
 * Declares the changes found in one document: its path and its base document's path, an id and a
 * kind, the object differences, a drawing change kind per object handle, and a list of output
 * files added by format and file name.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_DocumentChanges.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_DocumentChanges
    {
        void SetDifferences([MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argValue);
        TCMP_ChangesKind GetDrawingChangesKind([MarshalAs(UnmanagedType.BStr)] string objectHandle);
        void AddOutputFile(TCMP_OutputFileFormat format, [MarshalAs(UnmanagedType.BStr)] string fileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBaseDocumentPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentKind();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_ObjectDifference GetDifferences();
        /// <summary>
        /// Read output files by index against GetOutputFileCount; each entry comes back as a
        /// TCMP_OutputFileInfo value.
        /// </summary>
        TCMP_OutputFileInfo GetOutputFile(int argIndex);
        int GetOutputFileCount();
    }
}
