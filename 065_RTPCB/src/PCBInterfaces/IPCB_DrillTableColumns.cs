/*
 * Declares the COM interface for the ordered column collection that
 * IPCB_DrillTableSU.GetState_Columns returns, indexed by int and holding IPCB_DrillTableColumn
 * items. Add and CreateColumn take a column type and return a column. Insert and AddColumn take an
 * existing column object instead. Reordering is split into CanMoveUp/CanMoveDown queries and
 * MoveUp/MoveDown actions, each taking the column itself rather than an index.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 0108, CA1060, CA1401, CA1707, CA1712, CA1715, CA1716, CA1720, CA1721, CA1724, CA1802, CA1815, CA1821, CA1825, CA1834, CA1845, CA1851, CA1852, CA1854, CA1861, CA1866, CA1867, CA1903, CA1921, CA2211, CA2243

namespace PCBInterfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("7F41C479-0F0D-4097-BD2D-5E5EFF68080F")]
public interface IPCB_DrillTableColumns
{
    int GetState_Count();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_DrillTableColumn GetState_Item(int argIndex);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_DrillTableColumn Add(RT_PCB.TDrillTableColumnType argColumnType);

    void Remove([MarshalAs(UnmanagedType.Interface)] IPCB_DrillTableColumn argColumn);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CanMoveUp([MarshalAs(UnmanagedType.Interface)] IPCB_DrillTableColumn argColumn);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CanMoveDown([MarshalAs(UnmanagedType.Interface)] IPCB_DrillTableColumn argColumn);

    void MoveUp([MarshalAs(UnmanagedType.Interface)] IPCB_DrillTableColumn argColumn);

    void MoveDown([MarshalAs(UnmanagedType.Interface)] IPCB_DrillTableColumn argColumn);

    int IndexOf([MarshalAs(UnmanagedType.Interface)] IPCB_DrillTableColumn argColumn);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_DrillTableColumn CreateColumn(RT_PCB.TDrillTableColumnType argColumnType);

    /// <summary>
    /// Insert and AddColumn return nothing, so the caller keeps the reference it passed in. [In]
    /// marks the interface pointer as going to the callee only.
    /// </summary>
    void Insert(int argIndex, [In][MarshalAs(UnmanagedType.Interface)] IPCB_DrillTableColumn argColumn);
    void AddColumn([In][MarshalAs(UnmanagedType.Interface)] IPCB_DrillTableColumn argColumn);
    void Clear();
}
