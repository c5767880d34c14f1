/*
 * Declares the COM table that the clearance-matrix rule hands out, holding clearance rules per
 * cell. Each row and column is addressed by a name plus a TMatrixItemType, and rows and columns
 * are added, removed or enumerated as items.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [Guid("5465B0EF-0BBC-4FAF-A58A-E04EBE61197D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ClearanceMatrixInfrastructure
    {
        /// <summary>
        /// A cell is identified by four arguments, a name and a type for both the row and the
        /// column; every name crosses as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ClearanceConstraint GetCellRule([In, MarshalAs(UnmanagedType.BStr)] string argRowName, TMatrixItemType argRowType, [In, MarshalAs(UnmanagedType.BStr)] string argColName, TMatrixItemType argColType);


        void SetCellRule([In, MarshalAs(UnmanagedType.BStr)] string argRowName, TMatrixItemType argRowType, [In, MarshalAs(UnmanagedType.BStr)] string argColName, TMatrixItemType argColType, [In, MarshalAs(UnmanagedType.Interface)] IPCB_ClearanceConstraint argValue);


        void AddMatrixItem([In, MarshalAs(UnmanagedType.BStr)] string argName, TMatrixItemType argType);


        void RemoveMatrixItem([In, MarshalAs(UnmanagedType.BStr)] string argName, TMatrixItemType argType);


        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MatrixItemEnumerator GetMatrixItemsEnumerator();


        void RemoveAllMatrixItems();

    }
}
