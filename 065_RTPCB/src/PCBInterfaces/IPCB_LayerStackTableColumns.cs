/*
 * Exposes a native, ordered collection of layer stack table columns to managed code through an
 * IUnknown-based COM interface, covering membership changes, index lookups and counts, typed
 * column creation and a flag for adding substack columns automatically. The Can queries let a
 * caller check an add or remove before doing it. Slots bind by declaration order, so the sequence
 * must match the native layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using RT_ParameterList;
using RT_PCB;
using PCBInterfaces;

namespace PCBInterfaces
{
    // Interface for collections of layer stack table columns
    [ComVisible(true)]
    [Guid("778395BA-D733-4847-87D9-8611CED0FFC6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerStackTableColumns : IPCB_SmartUnionCustomTableColumns, IPCB_AbstractObject
    {
        /// <summary>
        /// Repeats the base interface members, since COM interop does not carry inherited slots
        /// into a derived interface.
        /// </summary>
        IntPtr I_ObjectAddress();

        int Add([In, MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanAdd([In, MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanRemove([In, MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);
        void Clear();
        void Extract([In, MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SmartUnionCustomTableColumn GetColumnByIndex(int argIndex);
        int GetCount();
        int GetVisibleColumnCount();
        void Insert(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);
        void Remove([MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionCustomTableColumn argColumn);

        /// <summary>
        /// Typed lookup by index, giving IPCB_LayerStackTableColumn so callers need no cast from
        /// the base column type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStackTableColumn GetColumnByIndex_IPCB_LayerStackTableColumns(int argIndex);
        /// <summary>
        /// The column type picks the kind of column to build; the name crosses as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStackTableColumn CreateColumnByType(TLayerStackTableColumnType argColumnType, [In, MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// Getter and setter of one flag, both passed as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAutoAddSubstackColumns();
        void SetAutoAddSubstackColumns([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
