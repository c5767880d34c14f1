/*
 * Declares the COM collection of table columns. Columns are added, inserted at an index, removed,
 * extracted or cleared. CanAdd and CanRemove answer one-byte boolean queries before a change, and
 * the collection reports both its total and visible column counts.
 */
using RT_PCB;

namespace PCBInterfaces
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("84A3358F-5A39-4FFE-AA39-4384407A4906")]
    public interface IPCB_SmartUnionCustomTableColumns : IPCB_AbstractObject
    {
        
        nint I_ObjectAddress();

        
        /// <summary>
        /// Add returns an int, while Insert takes the target index explicitly and returns nothing.
        /// </summary>
        int Add([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);

        
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanAdd([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);

        
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanRemove([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);

        
        void Clear();

        
        void Extract([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);

        
        /// <summary>
        /// Indexes are plain ints, and what is returned for an index outside zero to GetCount minus
        /// one is not fixed by this signature.
        /// </summary>
        IPCB_SmartUnionCustomTableColumn GetColumnByIndex([In()] int argIndex);

        
        int GetCount();

        
        /// <summary>
        /// This counts only visible columns, so it can be lower than GetCount, which counts all of
        /// them.
        /// </summary>
        int GetVisibleColumnCount();

        
        void Insert([In()] int argIndex, [In()] [MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);

        
        void Remove([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);
    }
}
