/*
 * COM list of geometry operations read by 32-bit index. Callers use each item's GetOperationType
 * to pick its concrete interface.
 */
using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("14B93168-4AE9-488A-9F50-EF362A07EDCB")]
public interface IGeometryOperationList
{
    int GetCount();

    [return:MarshalAs(UnmanagedType.Interface)]
    IGeometryOperation GetItem(int argIndex);
} // IGeometryOperationList
