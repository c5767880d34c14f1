/*
 * Declares the COM interface for one column of a drill table, with GetState_/SetState_ pairs for
 * its caption, column type, visibility, sorting, text alignment, autosize and widths. Columns are
 * reached through IPCB_DrillTableColumns, from GetState_Item, Add or CreateColumn.
 * GetState_ParentTable returns the IPCB_DrillTableSU whose GetState_Columns exposes that
 * collection.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 0108, CA1060, CA1401, CA1707, CA1712, CA1715, CA1716, CA1720, CA1721, CA1724, CA1802, CA1815, CA1821, CA1825, CA1834, CA1845, CA1851, CA1852, CA1854, CA1861, CA1866, CA1867, CA1903, CA1921, CA2211, CA2243

namespace PCBInterfaces; 

/// <summary>
/// Calls on an IUnknown-based interface go through vtable slots in the order the members are
/// written here, after the three IUnknown slots. Reordering, inserting or removing a member
/// therefore misroutes every later call. The Guid is the interface ID used when a native object is
/// cast to this type.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1821E2FE-510F-4759-AB5A-04E5CE56C198")]
public interface IPCB_DrillTableColumn
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Caption();

    int GetState_ColumnIndex();
    RT_PCB.TDrillTableColumnType GetState_ColumnType();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Visible();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Sorted();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_SortAsc();

    int GetState_SortIndex();
    RT_PCB.TTextAlignment GetState_TextAlignment();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Autosize();

    int GetState_MinWidth();
    int GetState_Width();

    void SetState_Caption([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_ColumnType(RT_PCB.TDrillTableColumnType argValue);

    void SetState_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_Sorted([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_SortAsc([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_SortIndex(int argValue);
    void SetState_TextAlignment(RT_PCB.TTextAlignment argValue);

    void SetState_Autosize([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_MinWidth(int argValue);
    void SetState_Width(int argValue);
    IntPtr I_ObjectAddress();

    [return: MarshalAs(UnmanagedType.I1)]
    bool ColumnAssigned();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_DrillTableSU GetState_ParentTable();
}
