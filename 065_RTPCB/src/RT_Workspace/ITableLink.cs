using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// IUnknown-based, so member order fixes the vtable; keep GetTableName, FieldLinkCount,
    /// FieldLinks in this sequence.
    /// </summary>
    [Guid("FDC4E32B-BEE9-4D69-88DB-3956B5441171")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ITableLink
    {
        /// <summary>
        /// Returned as a BSTR and freed by the marshaller after conversion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTableName();

        /// Returns the number of field links in the table link.
        int FieldLinkCount();

        /// Returns the field link at the given index.
        /// Valid indices are from 0 to (FieldLinkCount - 1).
        /// <param name="argIndex">Valid indices are from 0 to (FieldLinkCount - 1)</param>
        [return: MarshalAs(UnmanagedType.Interface)]
        IFieldLink FieldLinks(int argIndex);
    }
}
