/*
 * Declares a COM contract, based on IUnknown, for an object holding physical models that are
 * passed as ISch_ImageParameter interface pointers, letting callers fetch the main one, update or
 * remove one, and reset a cache.
 */
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace SCHInterfaces;

/// <summary>
/// COM clients bind to this fixed Guid and to the vtable order, so changing either breaks existing
/// callers.
/// </summary>
[ComVisible(true)]
[Guid("C058EAD4-9E78-4074-8A18-986A162055C6")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISchPhysicalModelsOwner
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_ImageParameter GetMainPhysicalModel();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_ImageParameter UpdatePhysicalModel([MarshalAs(UnmanagedType.Interface), In] ISch_ImageParameter argParameter);

    /// <summary>
    /// Booleans here cross the boundary as one-byte values (I1), not the default bool marshalling.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_ImageParameter UpdatePhysicalModel([MarshalAs(UnmanagedType.Interface), In] ISch_ImageParameter argParameter, [MarshalAs(UnmanagedType.I1), In] bool argHighlight);

    [return: MarshalAs(UnmanagedType.I1)]
    bool RemovePhysicalModel([MarshalAs(UnmanagedType.Interface), In] ISch_ImageParameter argParameter);

    void ResetMainPhysicalModelCache();
}
