/*
 * Declares a COM interface over string keys and values: Count, the key list as IPCB_WideStrings,
 * lookup of one value by key, Clear and AddKeyValue.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 0108, CA1060, CA1401, CA1707, CA1712, CA1715, CA1716, CA1720, CA1721, CA1724, CA1802, CA1815, CA1821, CA1825, CA1834, CA1845, CA1851, CA1852, CA1854, CA1861, CA1866, CA1867, CA1903, CA1921, CA2211, CA2243

namespace PCBInterfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("62750796-D608-4D22-9809-EB3C10360023")]
public interface IPCB_DrillTableColumn_Hash
{
    int Count();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_WideStrings GetState_HashKeys();

    /// <summary>
    /// These strings have no MarshalAs, so COM interop's default BSTR marshalling applies to the
    /// key, the value and the result.
    /// </summary>
    string GetState_HashValue([In] string argKey);
    void Clear();
    void AddKeyValue([In] string argKey, [In] string argValue);
}
