/*
 * Declares the COM contract for a link: a contained object joining a tail primitive to a head
 * primitive and set up with both of them. Besides the native and managed wrapper plumbing, it
 * supports copying under a copy mode and a saved-state mechanism whose last state can be read back
 * or cleared. It also exposes its bounding rectangle, holds a quad-tree node slot, and can test
 * whether it connects given endpoints.
 */
using BaseImplementation_intf;
using ConnectivityGraphDefs;
using ContainedObject_intf;
using Datalib0_intf;
using RT_PCB;
using System.Runtime.InteropServices;

namespace ConnectivityGraph_intf;

[ComVisible(true)]
[Guid("b20b87a3-cb3b-5be2-bc9a-f5b70bd85811")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILinkImplementation
:
    IContainedObjectImplementation, IBaseImplementation
{
    nint GetOrCreateNativeWrapper();
    
    void SetNativeWrapper(nint argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation GetProperty_LastState();
    
    /// <summary>
    /// The quad-tree node is held as a raw pointer-sized integer, so the runtime neither tracks nor
    /// frees whatever it refers to.
    /// </summary>
    nint GetProperty_vQuadTreeNode();
    
    void SetProperty_vQuadTreeNode([In] nint argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);

    void PushSelfOnly();

    void PushState(TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// The four values pass by reference in both directions, and the rectangle comes back in them
    /// as its low and high corners.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    TCoordRectWrapper Get_BoundingRectangle();

    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argTail, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argHead);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_Head();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_Tail();
    
    /// <summary>
    /// These four Connects overloads test one or two endpoints, given either as primitives or as
    /// object ids. Each overload is a separate vtable slot, so their order is part of the contract.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Connects([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Connects([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool Connects([In] TObjectId argP);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Connects([In] TObjectId argP1, [In] TObjectId argP2);
}
