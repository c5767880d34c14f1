/*
 * Declares the COM contract for shortest-path searches over a connectivity graph, which the search
 * object is given when it is set up. Searches run either across a set of pins or from one
 * primitive to a goal primitive. Each search is bounded by an evaluation time in milliseconds,
 * takes an opaque filter object and returns a dynamic array of chain links. Helper members give
 * the distance between two nodes along an edge, the delay on an edge, whether an edge belongs to a
 * component, and which component that is, under a configurable component depth.
 */
using AbstractContainer_intf;
using BaseImplementation_intf;
using ConnectivityGraphDefs;
using ContainedObject_intf;
using Datalib0_intf;
using DynChainLinkArray_intf;
using System.Runtime.InteropServices;

namespace ConnectivityGraph_intf;

[ComVisible(true)]
[Guid("4a6e7b2e-b6e3-556f-82ee-f2427125b3ee")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IFindPathImplementation
:
    IBaseImplementation
{
    nint GetOrCreateNativeWrapper();
    
    void SetNativeWrapper(nint argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IConnectivityGraphImplementation argGraph);
    
    int GetProperty_ComponentDepth();
    
    void SetProperty_ComponentDepth([In] int argValue);
    
    /// <summary>
    /// The time limit is an unsigned count of milliseconds. The filter crosses as a bare COM
    /// interface pointer of any type, so the implementation must check what it receives.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    DynChainLinkArray_intf.IDynChainLinkArray ShortestPath([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argPins, uint argMaxEvalTimeMS, [In, MarshalAs(UnmanagedType.Interface)] object argFilter);

    /// <summary>
    /// Each overload takes its own vtable slot in declaration order, so the two ShortestPath
    /// members must not be swapped or separated.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    DynChainLinkArray_intf.IDynChainLinkArray ShortestPath([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argFrom, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argGoal, uint argMaxEvalTimeMS, [In, MarshalAs(UnmanagedType.Interface)] object argFilter);

    double DistanceOnEdge([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argEdge, [In] TNode argN1, [In] TNode argN2);
    
    double DelayOnEdge([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argEdge);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsComponentEdge([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argEdge);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetComponentFor([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argEdge);
}
