/*
 * Declares the COM vtable interface of a board's pin-pair manager. Pin pairs come out of many
 * factory overloads that take pin descriptors, unique IDs, pin containers, components, connected
 * nets or the current selection. Single pairs then go through lookup, insertion, deletion and
 * class assignment. The manager also tracks edges and lost nodes of each pair, and gives access to
 * the board, its connectivity graph and a path finder. Strings are BStrs, interfaces are passed as
 * COM interfaces and each bool is one byte. The vtable slot order follows the declaration order,
 * so members must keep their order.
 */
using System.Runtime.InteropServices;

namespace PinPairsManager_intf
{
    /// <summary>
    /// The host's manager of a board's pin pairs.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPinPairsManagerImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Two overloads share the name CreateFromPinsDescriptors. This one takes a string-list
        /// container and a one-byte service flag, and the next takes a single BStr, so each host
        /// entry point keeps its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation CreateFromPinsDescriptors([MarshalAs(UnmanagedType.Interface)] StringListContainer_intf.IStringListContainerImplementation arg0, [MarshalAs(UnmanagedType.I1)] bool argIsService);
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation CreateFromPinsDescriptors([MarshalAs(UnmanagedType.BStr)] string argPins);
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation CreateFromSelectedObjects([MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argGraphicalInterface);
        /// <summary>
        /// Takes two string-list containers, unlike its single-BStr overload below. The shown code
        /// does not say how the two lists pair up.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation CreateFromPinsUniqueIDs([MarshalAs(UnmanagedType.Interface)] StringListContainer_intf.IStringListContainerImplementation arg0, [MarshalAs(UnmanagedType.Interface)] StringListContainer_intf.IStringListContainerImplementation arg1, [MarshalAs(UnmanagedType.I1)] bool argIsService);
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation CreateFromPinsUniqueIDs([MarshalAs(UnmanagedType.BStr)] string argPins);
        /// <summary>
        /// The two CreateFromPins overloads both take a container of pins. They differ in the
        /// second argument: a one-byte service flag here, or a BStr pair name in the next one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation CreateFromPins([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0, [MarshalAs(UnmanagedType.I1)] bool argIsService);
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation CreateFromPins([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0, [MarshalAs(UnmanagedType.BStr)] string argPinPairName);
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation CreatePinPairFromPinString([MarshalAs(UnmanagedType.BStr)] string argPins);
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation CreatePinPairFromUIDsString([MarshalAs(UnmanagedType.BStr)] string argPins, [MarshalAs(UnmanagedType.BStr)] string argIDs);
        void Delete([MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation arg0);
        void InvalidateAll();
        /// <summary>
        /// GetState_PinPairsCount and GetState_PinPair(int) give indexed access to the pairs.
        /// GetState_PinPairsContainer returns them as one container instead.
        /// </summary>
        int GetState_PinPairsCount();
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation GetState_PinPair(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetState_PinPairsContainer();
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation FindPinPairByName([MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation GetPinPairOf([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
        /// <summary>
        /// ClearPinPairEdge, RegisterPinPairEdge and UnregisterPinPairEdge all take the pin pair
        /// first. Register and Unregister also take the same contained object as their second
        /// argument.
        /// </summary>
        void ClearPinPairEdge([MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation arg0);
        void RegisterPinPairEdge([MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation arg0, [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation arg1);
        void UnregisterPinPairEdge([MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation arg0, [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation arg1);
        /// <summary>
        /// AddToLostNodes and RemoveFromLostNodes take the same three arguments in the same order:
        /// unique ID, descriptor and pin pair. A caller that removes an entry must pass what it
        /// added.
        /// </summary>
        void AddToLostNodes([MarshalAs(UnmanagedType.BStr)] string argUniqueID, [MarshalAs(UnmanagedType.BStr)] string argDescriptor, [MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation arg2);
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
        void RemoveFromLostNodes([MarshalAs(UnmanagedType.BStr)] string argUniqueID, [MarshalAs(UnmanagedType.BStr)] string argDescriptor, [MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation arg2);
        /// <summary>
        /// CreateDescriptor turns a primitive into a BStr. FindByDescriptor and FindByUniqueID map
        /// strings back to a primitive, and the latter needs both the unique ID and the descriptor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string CreateDescriptor([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation FindByDescriptor([MarshalAs(UnmanagedType.BStr)] string argDescriptor);
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation FindByUniqueID([MarshalAs(UnmanagedType.BStr)] string argUniqueID, [MarshalAs(UnmanagedType.BStr)] string argDescriptor);
        /// <summary>
        /// AssignPinPairClass is overloaded on its first argument: a whole container of pairs, or
        /// one pin pair. Both take the class name as a BStr.
        /// </summary>
        void AssignPinPairClass([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0, [MarshalAs(UnmanagedType.BStr)] string argClassName);
        void AssignPinPairClass([MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation arg0, [MarshalAs(UnmanagedType.BStr)] string argClassName);
        /// <summary>
        /// The progress listener is typed object and so is marshalled as a VARIANT by default. The
        /// same holds for the other listener parameters and for the result of CreateTiePoints.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation CreateFromComponentPinsUsingNet([MarshalAs(UnmanagedType.Interface)] Padobj_intf.IPadImplementation arg0, [MarshalAs(UnmanagedType.Interface)] Padobj_intf.IPadImplementation arg1, object argProgressListener);
        /// <summary>
        /// The two CreateFromComponentPins overloads differ only in a second pin container. Both
        /// end with a class name, a BStr of passives and an int depth.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation CreateFromComponentPins([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0, [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg1, [MarshalAs(UnmanagedType.BStr)] string argPinPairClassName, [MarshalAs(UnmanagedType.BStr)] string argPassives, int argDepth);
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation CreateFromComponentPins([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0, [MarshalAs(UnmanagedType.BStr)] string argPinPairClassName, [MarshalAs(UnmanagedType.BStr)] string argPassives, int argDepth);
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation CreatePinPairsFromComponent([MarshalAs(UnmanagedType.Interface)] Compobj_intf.ICompImplementation arg0, [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg1, object argProgressListener);
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation CreateFromComponents([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0);
        /// <summary>
        /// Takes the most parameters of the factories, all positional: a component, two containers,
        /// class name, passives, depth, progress listener and a one-byte flag for updating views.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation CreateFromComponent([MarshalAs(UnmanagedType.Interface)] Compobj_intf.ICompImplementation arg0, [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg1, [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg2, [MarshalAs(UnmanagedType.BStr)] string argPinPairClassName, [MarshalAs(UnmanagedType.BStr)] string argPassives, int argDepth, object argProgressListener, [MarshalAs(UnmanagedType.I1)] bool argUpdateViews);
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation CreateFromConnectedNets([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0, [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg1, [MarshalAs(UnmanagedType.BStr)] string argPinPairClassName, object argProgressListener, [MarshalAs(UnmanagedType.I1)] bool argUpdateViews);
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetAdjacentPinPairs([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
        /// <summary>
        /// CanCreateTiePoints and CreateTiePoints take the same container type, so a caller can
        /// test a container and then pass that same container on.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool CanCreateTiePoints([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0);
        object CreateTiePoints([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0);
        /// <summary>
        /// StateID returns a 64-bit long, not the 32-bit int used by the counts here.
        /// </summary>
        long StateID();
        void ClearSelection();
        /// <summary>
        /// Import_FromParameters and Export_ToParameters take the same parameter-list interface, so
        /// one list can be filled by export and read back by import.
        /// </summary>
        void Import_FromParameters([MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Takes four primitives positionally and returns a container. The shown code does not say
        /// how the four pair up.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation SwapPins([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0, [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg1, [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg2, [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg3);
        void UpdatePinPairsDescriptorAndUniqueIDs();
        void ClearUniqueIDForMissingPrimitives();
        void Clear();
        /// <summary>
        /// GetConnectivityGraph, GetBoard and GetPathFinder return the manager's related objects as
        /// COM interfaces and take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.IConnectivityGraphImplementation GetConnectivityGraph();
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetBoard();
        [return: MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.IFindPathImplementation GetPathFinder();
        /// <summary>
        /// Insert adds an existing pin pair with a one-byte service flag, the same flag the
        /// container-based factories take.
        /// </summary>
        void Insert([MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation arg0, [MarshalAs(UnmanagedType.I1)] bool argIsService);
        /// <summary>
        /// Takes a path as a dynamic chain-link array, such as one built with the path finder's
        /// interface type, and returns a container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation CreatePinsList([MarshalAs(UnmanagedType.Interface)] DynChainLinkArray_intf.IDynChainLinkArray argPath);
    }
}
