/*
 * Declares the COM contract for a connectivity graph built over a board's primitives, usable from
 * native and managed code. Each object is paired with a native pointer wrapper and a managed
 * wrapper, which can be created on demand or set directly. The graph is built from a board object
 * and updated through change and removal callbacks or through full and per-net rebuilds. It can
 * then be queried for nodes, edges and connected primitives, and it can run shortest-path searches
 * between primitives or across a set of primitives.
 */
using AbstractContainer_intf;
using BaseImplementation_intf;
using ConnectivityGraphDefs;
using ContainedObject_intf;
using ContainedObjectImplementationEnumerator_intf;
using Datalib0_intf;
using DynContainerImplementationArray_intf;
using NodeEnumerator_intf;
using System.Runtime.InteropServices;

namespace ConnectivityGraph_intf;

/// <summary>
/// Because this is an IUnknown-based interface, callers reach its methods by vtable slot in
/// declaration order. Reordering, inserting or removing members breaks native callers built against
/// this layout. The GUID must also stay fixed, since callers look the interface up by it.
/// </summary>
[ComVisible(true)]
[Guid("94828072-dac7-5832-ac24-380f27b2a50a")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IConnectivityGraphImplementation
:
    IBaseImplementation
{
    nint GetOrCreateNativeWrapper();
    
    void SetNativeWrapper(nint argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
    
    /// <summary>
    /// Booleans here cross the boundary as one byte (I1), not as the default four-byte BOOL, so the
    /// native signature must use a one-byte type to match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Active();
    
    void SetProperty_Active([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_Board();
    
    uint GetProperty_MaxPinsCount();
    
    void SetProperty_MaxPinsCount([In] uint argValue);
    
    uint GetProperty_MaxPrimsInNet();
    
    void SetProperty_MaxPrimsInNet([In] uint argValue);
    
    void Rebuild([MarshalAs(UnmanagedType.I1)] bool argSendNotifications);
    
    void RebuildNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argNet);
    
    void Clear();
    
    void OnChange([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
    
    void OnRemove([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    INodeEnumerator GetNodes([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argE);
    
    /// <summary>
    /// The node is passed by value in its packed layout, so TNode's field order and packing must
    /// match the native struct exactly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementationEnumerator GetEdges([In] TNode argN);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsEdge([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argE);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsNode([In] TNode argN);
    
    void AttachListener([In, MarshalAs(UnmanagedType.Interface)] IProcOnChange argListener);
    
    void RemoveListener([In, MarshalAs(UnmanagedType.Interface)] IProcOnChange argListener);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IDynContainerImplementationArray GetConnectedPrimitives();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation FindShortestPath([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argFromPrim, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argToPrim);

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation FindShortestPath2([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argForPrimitives);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation MapPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
}
