using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// One sheet number record of a project's annotation: a sheet (by its unique id path) and its number.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISheetNumberRecord
    {

        /// <summary>
        /// Members found from the callers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSheetNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueIDPath();
    }
}
