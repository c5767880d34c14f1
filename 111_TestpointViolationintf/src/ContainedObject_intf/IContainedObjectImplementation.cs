/*
 * COM interface for a contained object that holds both a managed and a native wrapper, a
 * pointer-sized quad-tree node value, and push, pop and clear calls for state. The last state
 * reads back as another instance of the same interface. Because the interface is IUnknown-based,
 * the order of declaration fixes the vtable slots, so reordering members breaks native callers.
 */
using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using RT_PCB;

namespace ContainedObject_intf;
[Guid("0129818a-6f64-5e38-8827-5c1635f9bc09")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IContainedObjectImplementation : IBaseImplementation
{
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// The flag crosses as a single byte.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation GetProperty_LastState();

    nint GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] nint argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
    void PushSelfOnly();
    void PushState(TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The four ref ints are marshaled in both directions and receive the low and high corners.
    /// Get_BoundingRectangle returns a TCoordRectWrapper value instead.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    TCoordRectWrapper Get_BoundingRectangle();
}
