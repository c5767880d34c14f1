/*
 * Wraps native connectivity-graph objects: ConnectivityGraph over a board's primitives, Link as an
 * edge with a tail and a head primitive, FindPath for shortest-path searches, and Vert holding a
 * node and a Refs count. Each class builds its native implementation through the factory and
 * forwards every call to it. Wrapper arguments are unwrapped to their Implementation, with null
 * passed through, and native object results are mapped back with GetManagedWrapper. FindPath
 * receives a graph only through its one-argument constructor, which passes it to
 * InitAfterCreation.
 */
using System;
using System.Collections.Generic;

using PCBDataModel.Interfaces;



namespace Melnotro.Pcb.DataModel.Wrappers
{
public class Link : ContainedObject
{

    #region Constructors
    /// <summary>
    /// Tail and head are unwrapped and handed to InitAfterCreation in that order, after the
    /// implementation exists; a null primitive arrives as null.
    /// </summary>
    public Link(Primitive aTail, Primitive aHead) : base(false, false) {
        InvokeCreateImplementation();

        Implementation.InitAfterCreation(aTail? .Implementation, aHead? .Implementation);
    }

    /// <summary>
    /// Creates the implementation but skips InitAfterCreation, so this side passes no tail or head.
    /// </summary>
    public Link() : base(false, false) {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Both flags are ignored; this overload invokes neither implementation creation nor
    /// InitAfterCreation, and CreateDefault is the internal way to reach it.
    /// </summary>
    protected Link(bool dummy1, bool dummy2) : base(false, false) {}

    internal static Link CreateDefault()
    {
        return new Link(false, false);
    }
    #endregion


    #region Methods
    private Primitive GetProperty_Head()
    {
        return GetManagedWrapper<Primitive>(Implementation.GetProperty_Head());
    }
    private Primitive GetProperty_Tail()
    {
        return GetManagedWrapper<Primitive>(Implementation.GetProperty_Tail());
    }

    /// <summary>
    /// Factory call with IntPtr.Zero, then SetManagedWrapper(this) so native results can map back
    /// to this object; the result also goes into the inherited field that Implementation casts.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateLinkImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }
    public bool Connects(Primitive p)
    {
        return Implementation.Connects(p?.Implementation);
    }
    public bool Connects(Primitive p1, Primitive p2)
    {
        return Implementation.Connects(p1?.Implementation, p2?.Implementation);
    }
    /// <summary>
    /// The TObjectId overloads pass ids through as given, with no wrapper unwrapping, unlike the
    /// Primitive overloads above.
    /// </summary>
    public bool Connects(RT_PCB.TObjectId p)
    {
        return Implementation.Connects(p);
    }
    public bool Connects(RT_PCB.TObjectId p1, RT_PCB.TObjectId p2)
    {
        return Implementation.Connects(p1, p2);
    }
    #endregion

    #region Properties


    public Primitive Tail
    {
        get {return GetProperty_Tail();}
    }

    public Primitive Head
    {
        get {return GetProperty_Head();}
    }


    #endregion

    internal ConnectivityGraph_intf.ILinkImplementation Implementation { get { return (ConnectivityGraph_intf.ILinkImplementation)implementation; } }

}
public class ConnectivityGraph : BaseWrapper
{

    #region Constructors
    /// <summary>
    /// The board is unwrapped before InitAfterCreation, so a null board reaches it as null.
    /// </summary>
    public ConnectivityGraph(Primitive aBoard) : base(false, false) {
        InvokeCreateImplementation();

        Implementation.InitAfterCreation(aBoard? .Implementation);
    }

    public ConnectivityGraph() : base(false, false) {
        InvokeCreateImplementation();
    }

    protected ConnectivityGraph(bool dummy1, bool dummy2) : base(false, false) {}

    internal static ConnectivityGraph CreateDefault()
    {
        return new ConnectivityGraph(false, false);
    }
    #endregion


    #region Methods
    private bool GetProperty_Active()
    {
        return Implementation.GetProperty_Active();
    }
    private void SetProperty_Active(bool aValue)
    {
        Implementation.SetProperty_Active(aValue);
    }
    private Primitive GetProperty_Board()
    {
        return GetManagedWrapper<Primitive>(Implementation.GetProperty_Board());
    }
    private uint GetProperty_MaxPinsCount()
    {
        return Implementation.GetProperty_MaxPinsCount();
    }
    private void SetProperty_MaxPinsCount(uint aValue)
    {
        Implementation.SetProperty_MaxPinsCount(aValue);
    }
    private uint GetProperty_MaxPrimsInNet()
    {
        return Implementation.GetProperty_MaxPrimsInNet();
    }
    private void SetProperty_MaxPrimsInNet(uint aValue)
    {
        Implementation.SetProperty_MaxPrimsInNet(aValue);
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateConnectivityGraphImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }
    /// <summary>
    /// aSendNotifications defaults to false and is passed on unchanged.
    /// </summary>
    public void Rebuild(bool aSendNotifications = false)
    {
        Implementation.Rebuild(aSendNotifications);
    }
    public void RebuildNet(Group aNet)
    {
        Implementation.RebuildNet(aNet?.Implementation);
    }
    public void Clear()
    {
        Implementation.Clear();
    }
    public void OnChange(Primitive p)
    {
        Implementation.OnChange(p?.Implementation);
    }
    public void OnRemove(Primitive p)
    {
        Implementation.OnRemove(p?.Implementation);
    }
    /// <summary>
    /// Nodes are yielded as TNode values through the generic EnumeratorFactory with no wrapper
    /// mapping, while GetEdges below uses an adapter that yields ContainedObject wrappers.
    /// </summary>
    public System.Collections.Generic.IEnumerator<ConnectivityGraphDefs.TNode> GetNodes(ContainedObject e)
    {

        return EnumeratorFactory.Create<ConnectivityGraphDefs.TNode>(Implementation.GetNodes(e?.Implementation));
    }
    public System.Collections.Generic.IEnumerator<ContainedObject> GetEdges(ConnectivityGraphDefs.TNode n)
    {

        return ContainedObjectImplementationEnumerator.Create(Implementation.GetEdges(n));
    }
    public bool ContainsEdge(ContainedObject e)
    {
        return Implementation.ContainsEdge(e?.Implementation);
    }
    public bool ContainsNode(ConnectivityGraphDefs.TNode n)
    {
        return Implementation.ContainsNode(n);
    }
    /// <summary>
    /// The listener is an implementation-side interface, so it is passed on without any unwrapping.
    /// </summary>
    public void AttachListener(ConnectivityGraph_intf.IProcOnChange aListener)
    {
        Implementation.AttachListener(aListener);
    }
    public void RemoveListener(ConnectivityGraph_intf.IProcOnChange aListener)
    {
        Implementation.RemoveListener(aListener);
    }
    /// <summary>
    /// The native dynamic array is wrapped in an adapter typed over IContainerImplementation and
    /// Container, so callers see it as an array of Container.
    /// </summary>
    protected TypeWrapperInterfaces.IDynamicArray<Container> GetConnectedPrimitives()
    {

        return DynamicArrayWrapperIToW<AbstractContainer_intf.IContainerImplementation, Container>.Create(Implementation.GetConnectedPrimitives());
    }
    public Container FindShortestPath(Primitive fromPrim, Primitive toPrim)
    {
        return GetManagedWrapper<Container>(Implementation.FindShortestPath(fromPrim?.Implementation, toPrim?.Implementation));
    }
    /// <summary>
    /// Takes one Container of primitives instead of a from primitive and a to primitive; the result
    /// is mapped to a Container just as in FindShortestPath.
    /// </summary>
    public Container FindShortestPath2(Container forPrimitives)
    {
        return GetManagedWrapper<Container>(Implementation.FindShortestPath2(forPrimitives?.Implementation));
    }
    public Primitive MapPrimitive(Primitive p)
    {
        return GetManagedWrapper<Primitive>(Implementation.MapPrimitive(p?.Implementation));
    }
    #endregion

    #region Properties


    public Primitive Board
    {
        get {return GetProperty_Board();}
    }

    /// <summary>
    /// Getter and setter reach the implementation on every access, and the wrapper caches nothing;
    /// MaxPrimsInNet and MaxPinsCount work the same way.
    /// </summary>
    public bool Active
    {
        get {return GetProperty_Active();}
        set {SetProperty_Active(value);}
    }

    public uint MaxPrimsInNet
    {
        get {return GetProperty_MaxPrimsInNet();}
        set {SetProperty_MaxPrimsInNet(value);}
    }

    public uint MaxPinsCount
    {
        get {return GetProperty_MaxPinsCount();}
        set {SetProperty_MaxPinsCount(value);}
    }


    #endregion

    internal ConnectivityGraph_intf.IConnectivityGraphImplementation Implementation { get { return (ConnectivityGraph_intf.IConnectivityGraphImplementation)implementation; } }

}
public class FindPath : BaseWrapper
{

    #region Constructors
    /// <summary>
    /// The graph is unwrapped and passed to InitAfterCreation; no other FindPath constructor hands
    /// a graph over.
    /// </summary>
    public FindPath(ConnectivityGraph aGraph) : base(false, false) {
        InvokeCreateImplementation();

        Implementation.InitAfterCreation(aGraph? .Implementation);
    }

    public FindPath() : base(false, false) {
        InvokeCreateImplementation();
    }

    protected FindPath(bool dummy1, bool dummy2) : base(false, false) {}

    internal static FindPath CreateDefault()
    {
        return new FindPath(false, false);
    }
    #endregion


    #region Methods
    private int GetProperty_ComponentDepth()
    {
        return Implementation.GetProperty_ComponentDepth();
    }
    private void SetProperty_ComponentDepth(int aValue)
    {
        Implementation.SetProperty_ComponentDepth(aValue);
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateFindPathImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }
    /// <summary>
    /// Returns the native chain-link array directly with no managed wrapping; aFilter is an untyped
    /// object that defaults to null and is passed through.
    /// </summary>
    public DynChainLinkArray_intf.IDynChainLinkArray ShortestPath(Container aPins, uint maxEvalTimeMS, object aFilter = null)
    {
        return Implementation.ShortestPath(aPins?.Implementation, maxEvalTimeMS, aFilter);
    }
    /// <summary>
    /// Same search with two endpoints instead of a container of pins; a null endpoint is passed on
    /// as null.
    /// </summary>
    public DynChainLinkArray_intf.IDynChainLinkArray ShortestPath(Primitive aFrom, Primitive aGoal, uint maxEvalTimeMS, object aFilter = null)
    {
        return Implementation.ShortestPath(aFrom?.Implementation, aGoal?.Implementation, maxEvalTimeMS, aFilter);
    }
    /// <summary>
    /// Only the edge is unwrapped; the two TNode values are passed as given.
    /// </summary>
    public double DistanceOnEdge(ContainedObject edge, ConnectivityGraphDefs.TNode n1, ConnectivityGraphDefs.TNode n2)
    {
        return Implementation.DistanceOnEdge(edge?.Implementation, n1, n2);
    }
    public double DelayOnEdge(ContainedObject edge)
    {
        return Implementation.DelayOnEdge(edge?.Implementation);
    }
    public bool IsComponentEdge(ContainedObject edge)
    {
        return Implementation.IsComponentEdge(edge?.Implementation);
    }
    public Primitive GetComponentFor(ContainedObject edge)
    {
        return GetManagedWrapper<Primitive>(Implementation.GetComponentFor(edge?.Implementation));
    }
    #endregion

    #region Properties


    public int ComponentDepth
    {
        get {return GetProperty_ComponentDepth();}
        set {SetProperty_ComponentDepth(value);}
    }


    #endregion

    internal ConnectivityGraph_intf.IFindPathImplementation Implementation { get { return (ConnectivityGraph_intf.IFindPathImplementation)implementation; } }

}
public class Vert : BaseWrapper
{

    #region Constructors
    /// <summary>
    /// The node is passed to InitAfterCreation as given, since TNode is not a wrapper type.
    /// </summary>
    public Vert(ConnectivityGraphDefs.TNode aNode) : base(false, false) {
        InvokeCreateImplementation();

        Implementation.InitAfterCreation(aNode);
    }

    public Vert() : base(false, false) {
        InvokeCreateImplementation();
    }

    protected Vert(bool dummy1, bool dummy2) : base(false, false) {}

    internal static Vert CreateDefault()
    {
        return new Vert(false, false);
    }
    #endregion


    #region Methods
    private ConnectivityGraphDefs.TNode GetProperty_Node()
    {
        return Implementation.GetProperty_Node();
    }
    /// <summary>
    /// The StProperty_ methods are the setters behind Node and Refs, and each calls the
    /// implementation method of the same name.
    /// </summary>
    private void StProperty_Node(ConnectivityGraphDefs.TNode aValue)
    {
        Implementation.StProperty_Node(aValue);
    }
    private int GetProperty_Refs()
    {
        return Implementation.GetProperty_Refs();
    }
    private void StProperty_Refs(int aValue)
    {
        Implementation.StProperty_Refs(aValue);
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateVertImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }
    /// <summary>
    /// The text comes entirely from the implementation's ToString.
    /// </summary>
    public override string ToString()
    {
        return Implementation.ToString();
    }
    #endregion

    #region Properties


    public ConnectivityGraphDefs.TNode Node
    {
        get {return GetProperty_Node();}
        set {StProperty_Node(value);}
    }

    public int Refs
    {
        get {return GetProperty_Refs();}
        set {StProperty_Refs(value);}
    }


    #endregion

    internal ConnectivityGraph_intf.IVertImplementation Implementation { get { return (ConnectivityGraph_intf.IVertImplementation)implementation; } }

}
}
