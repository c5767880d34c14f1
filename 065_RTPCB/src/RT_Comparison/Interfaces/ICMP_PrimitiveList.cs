/*
 * Exposes an indexed list of ICMP_Primitive interface pointers to COM; callers read it through Get
 * and GetCount and change it through Add, Delete and ClearAll.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("70AD7348-E7A6-4846-90BE-0303D41E589C")]
public interface ICMP_PrimitiveList
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Primitive Get(int argIndex);
    int GetCount();
    /// <summary>
    /// GetExpandedList returns another ICMP_PrimitiveList interface rather than an array.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PrimitiveList GetExpandedList();
    void Add([In, MarshalAs(UnmanagedType.Interface)] ICMP_Primitive argPrim);
    void Delete(int argIndex);
    void ClearAll();
}
