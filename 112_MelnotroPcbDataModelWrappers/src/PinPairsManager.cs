/*
 * Manages pin pairs for a board, with all state held by a native implementation created through
 * NativeImplementationFactory. The board constructor creates the native object and calls
 * InitAfterCreation with the board's implementation; the parameterless constructor only creates it
 * and skips InitAfterCreation. The calls fall into groups: factory methods that build one PinPair
 * or a Container of them from strings, string lists, pins, components or nets; lookups by index,
 * name, primitive, descriptor or unique ID; edge and lost-node calls; tie points; pin swapping;
 * and Import, Export and clearing. Wrapper arguments are unwrapped with ?., and implementation
 * results are rewrapped with GetManagedWrapper.
 */
using System.Diagnostics.CodeAnalysis;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
  /// <summary>
  /// Implements _PinPairs itself, so PinPairs can return this object as a read-only, index-only
  /// view.
  /// </summary>
  public class PinPairsManager : BaseWrapper, PinPairsManager._PinPairs
  {
    public interface _PinPairs
    {
      PinPair this[int aIndex] { get; }
    }

    /// <summary>
    /// InitAfterCreation receives board?.Implementation, so a null board is forwarded as null; it
    /// must follow InvokeCreateImplementation because Implementation reads the field that creation
    /// sets.
    /// </summary>
    public PinPairsManager(Primitive board)
    : base(false, false)
    {
      InvokeCreateImplementation();
      Implementation.InitAfterCreation(
        board?.Implementation
        );
    }

    /// <summary>
    /// There is no InitAfterCreation call here, unlike the board constructor, so no board
    /// implementation is handed to the native object on this path.
    /// </summary>
    public PinPairsManager()
    : base(false, false)
    {
      InvokeCreateImplementation();
    }

    /// <summary>
    /// Needed to avoid conflict with parameterless wizard constructors in derived classes
    /// </summary>
    protected PinPairsManager(bool dummy1, bool dummy2)
    : base(false, false)
    {
    }

    /// <summary>
    /// Uses the protected constructor, so no native object is created by this call.
    /// </summary>
    internal static PinPairsManager CreateDefault()
    {
      return new PinPairsManager(false, false);
    }

    #region Mandatory wrapper implementation for public methods

    /// <summary>
    /// These protected getters back Board, Graph and PathFinder; each call asks the native side
    /// again and wraps the result.
    /// </summary>
    protected ConnectivityGraph GetConnectivityGraph()
    {
      ConnectivityGraph result = GetManagedWrapper<ConnectivityGraph>(Implementation.GetConnectivityGraph());
      return result;
    }

    protected Primitive GetBoard()
    {
      Primitive result = GetManagedWrapper<Primitive>(Implementation.GetBoard());
      return result;
    }

    protected FindPath GetPathFinder()
    {
      FindPath result = GetManagedWrapper<FindPath>(Implementation.GetPathFinder());
      return result;
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
      // IntPtr.Zero is passed to the factory. The object is stored in the inherited field and
      // linked back to this wrapper before it is returned.
      implementation = NativeImplementationFactory.Instance.CreatePinPairsManagerImplementation(IntPtr.Zero);
      implementation.SetManagedWrapper(this);
      return implementation;
    }

    /// <summary>
    /// Insert, Delete, FindPinPairByName and CreateFromPins(Container, bool) are virtual, so a
    /// derived manager can intercept them. The other creation overloads call the native side
    /// directly and do not go through the virtual ones.
    /// </summary>
    public virtual void Insert(PinPair pinPair, bool isService = false)
    {
      Implementation.Insert(
        pinPair?.Implementation, isService);
    }

    /// <summary>
    /// The single-string overloads pass aPins as one string. The StringListContainer overloads
    /// further down pass list implementations together with isService.
    /// </summary>
    public PinPair CreateFromPinsUniqueIDs(string aPins)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.CreateFromPinsUniqueIDs(
        aPins));
      return result;
    }

    public PinPair CreateFromPinsDescriptors(string aPins)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.CreateFromPinsDescriptors(
        aPins));
      return result;
    }

    /// <summary>
    /// The graphical view interface is passed as is, not unwrapped, since it is not a BaseWrapper
    /// type here.
    /// </summary>
    public PinPair CreateFromSelectedObjects(GraphicalInterface.IPCBGraphicalViewInterface aGraphicalInterface)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.CreateFromSelectedObjects(
        aGraphicalInterface));
      return result;
    }

    public PinPair CreateFromPinsDescriptors(StringListContainer aPins, bool isService = false)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.CreateFromPinsDescriptors(
        aPins?.Implementation, isService));
      return result;
    }

    public PinPair CreateFromPinsUniqueIDs(StringListContainer aPins, StringListContainer aIDs, bool isService = false)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.CreateFromPinsUniqueIDs(
        aPins?.Implementation, aIDs?.Implementation, isService));
      return result;
    }

    public virtual PinPair CreateFromPins(Container aPins, bool isService)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.CreateFromPins(
        aPins?.Implementation, isService));
      return result;
    }

    /// <summary>
    /// Shares its name with the virtual overload but takes a pin pair name; overriding
    /// CreateFromPins(Container, bool) does not change what this overload does.
    /// </summary>
    public PinPair CreateFromPins(Container aPins, string aPinPairName)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.CreateFromPins(
        aPins?.Implementation, aPinPairName));
      return result;
    }

    public PinPair CreatePinPairFromPinString(string aPins)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.CreatePinPairFromPinString(
        aPins));
      return result;
    }

    /// <summary>
    /// Both strings are forwarded unchanged; any pairing of aPins with aIDs is handled on the
    /// native side.
    /// </summary>
    public PinPair CreatePinPairFromUIDsString(string aPins, string aIDs)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.CreatePinPairFromUIDsString(
        aPins, aIDs));
      return result;
    }

    public virtual void Delete(PinPair aPinPair)
    {
      Implementation.Delete(
        aPinPair?.Implementation);
    }

    public void InvalidateAll()
    {
      Implementation.InvalidateAll();
    }

    /// <summary>
    /// PinPairsCount reads this value, and the PinPairs indexer reads GetState_PinPair, so both
    /// views come from the same native state.
    /// </summary>
    public int GetState_PinPairsCount()
    {
      int result = (Implementation.GetState_PinPairsCount());
      return result;
    }

    public PinPair GetState_PinPair(int index)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.GetState_PinPair(
        index));
      return result;
    }

    public Container GetState_PinPairsContainer()
    {
      Container result = GetManagedWrapper<Container>(Implementation.GetState_PinPairsContainer());
      return result;
    }

    public virtual PinPair FindPinPairByName(string name)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.FindPinPairByName(
        name));
      return result;
    }

    /// <summary>
    /// Looks up the pin pair for a primitive; a null aPrimitive is forwarded as null, and the
    /// result is rewrapped.
    /// </summary>
    public PinPair GetPinPairOf(Primitive aPrimitive)
    {
      PinPair result = GetManagedWrapper<PinPair>(Implementation.GetPinPairOf(
        aPrimitive?.Implementation));
      return result;
    }

    /// <summary>
    /// The three edge calls unwrap both the pin pair and, where given, the ContainedObject edge
    /// before forwarding.
    /// </summary>
    public void ClearPinPairEdge(PinPair aPinPair)
    {
      Implementation.ClearPinPairEdge(
        aPinPair?.Implementation);
    }

    public void RegisterPinPairEdge(PinPair aPinPair, ContainedObject aEdge)
    {
      Implementation.RegisterPinPairEdge(
        aPinPair?.Implementation, aEdge?.Implementation);
    }

    public void UnregisterPinPairEdge(PinPair aPinPair, ContainedObject aEdge)
    {
      Implementation.UnregisterPinPairEdge(
        aPinPair?.Implementation, aEdge?.Implementation);
    }

    /// <summary>
    /// The ID and descriptor strings pass through unchanged; only aPinPair is unwrapped.
    /// </summary>
    public void AddToLostNodes(string aUniqueID, string aDescriptor, PinPair aPinPair)
    {
      Implementation.AddToLostNodes(
        aUniqueID, aDescriptor, aPinPair?.Implementation);
    }

    public void RemoveFromLostNodes(string aUniqueID, string aDescriptor, PinPair aPinPair)
    {
      Implementation.RemoveFromLostNodes(
        aUniqueID, aDescriptor, aPinPair?.Implementation);
    }

    public Container CreatePinsList(ConnectivityGraphDefs.TChainLink[] path)
    {
      // Each call wraps the TChainLink[] path in a new DynChainLinkArrayWrapper before crossing to
      // the native side.
      Container result = GetManagedWrapper<Container>(Implementation.CreatePinsList(new DynChainLinkArrayWrapper(path)));
      return result;
    }

    public string CreateDescriptor(Primitive pin)
    {
      string result = (Implementation.CreateDescriptor(
        pin?.Implementation));
      return result;
    }

    public Primitive FindByDescriptor(string descriptor)
    {
      Primitive result = GetManagedWrapper<Primitive>(Implementation.FindByDescriptor(
        descriptor));
      return result;
    }

    /// <summary>
    /// The descriptor argument is optional and defaults to an empty string.
    /// </summary>
    public Primitive FindByUniqueID(string uniqueID, string descriptor = "")
    {
      Primitive result = GetManagedWrapper<Primitive>(Implementation.FindByUniqueID(
        uniqueID, descriptor));
      return result;
    }

    public void AssignPinPairClass(PinPair aPinPair, string aClassName)
    {
      Implementation.AssignPinPairClass(
        aPinPair?.Implementation, aClassName);
    }

    /// <summary>
    /// This overload takes a Container of pin pairs instead of a single pair, with the same class
    /// name forwarded.
    /// </summary>
    public void AssignPinPairClass(Container aPinPairs, string aClassName)
    {
      Implementation.AssignPinPairClass(
        aPinPairs?.Implementation, aClassName);
    }

    /// <summary>
    /// aProgressListener is an untyped object, null by default, and is passed to the native side as
    /// is.
    /// </summary>
    public Container CreateFromComponentPinsUsingNet(Pad prim1, Pad prim2, object aProgressListener = null)
    {
      Container result = GetManagedWrapper<Container>(Implementation.CreateFromComponentPinsUsingNet(
        prim1?.Implementation, prim2?.Implementation, aProgressListener));
      return result;
    }

    /// <summary>
    /// The one-container and two-container overloads forward the same class name, passives string
    /// and depth; only the number of pin containers differs.
    /// </summary>
    public Container CreateFromComponentPins(Container aComponent1Pins, string aPinPairClassName, string passives, int depth)
    {
      Container result = GetManagedWrapper<Container>(Implementation.CreateFromComponentPins(
        aComponent1Pins?.Implementation, aPinPairClassName, passives, depth));
      return result;
    }

    public Container CreateFromComponentPins(Container aComponent1Pins, Container aComponent2Pins, string aPinPairClassName, string passives, int depth)
    {
      Container result = GetManagedWrapper<Container>(Implementation.CreateFromComponentPins(
        aComponent1Pins?.Implementation, aComponent2Pins?.Implementation, aPinPairClassName, passives, depth));
      return result;
    }

    public Container CreatePinPairsFromComponent(Comp comp, Container aFilteredNets, object aProgressListener = null)
    {
      Container result = GetManagedWrapper<Container>(Implementation.CreatePinPairsFromComponent(
        comp?.Implementation, aFilteredNets?.Implementation, aProgressListener));
      return result;
    }

    public Container CreateFromComponents(Container components)
    {
      Container result = GetManagedWrapper<Container>(Implementation.CreateFromComponents(
        components?.Implementation));
      return result;
    }

    /// <summary>
    /// The defaults are an empty passives string, depth 2, no progress listener and aUpdateViews
    /// true. Every argument is forwarded, with src, srcNets and dst unwrapped.
    /// </summary>
    public Container CreateFromComponent(Comp src, Container srcNets, Container dst, string aPinPairClassName, string passives = "", int depth = 2, object aProgressListener = null, bool aUpdateViews = true)
    {
      Container result = GetManagedWrapper<Container>(Implementation.CreateFromComponent(
        src?.Implementation, srcNets?.Implementation, dst?.Implementation, aPinPairClassName, passives, depth, aProgressListener, aUpdateViews));
      return result;
    }

    /// <summary>
    /// aUpdateViews defaults to true, as in CreateFromComponent, and is passed through with the
    /// progress listener.
    /// </summary>
    public Container CreateFromConnectedNets(Container aSourceComponents, Container aSourceNets, string aPinPairClassName, object aProgressListener = null, bool aUpdateViews = true)
    {
      Container result = GetManagedWrapper<Container>(Implementation.CreateFromConnectedNets(
        aSourceComponents?.Implementation, aSourceNets?.Implementation, aPinPairClassName, aProgressListener, aUpdateViews));
      return result;
    }

    public Container GetAdjacentPinPairs(Primitive aTerminalPrimitive)
    {
      Container result = GetManagedWrapper<Container>(Implementation.GetAdjacentPinPairs(
        aTerminalPrimitive?.Implementation));
      return result;
    }

    public bool CanCreateTiePoints(Container aPinPairs)
    {
      bool result = (Implementation.CanCreateTiePoints(
        aPinPairs?.Implementation));
      return result;
    }

    /// <summary>
    /// Returns the native result as a plain object without GetManagedWrapper, unlike the
    /// Container-returning methods.
    /// </summary>
    public object CreateTiePoints(Container aPinPairs)
    {
      object result = (Implementation.CreateTiePoints(
        aPinPairs?.Implementation));
      return result;
    }

    /// <summary>
    /// Returns the native state value as a long; this wrapper keeps no copy of it.
    /// </summary>
    public long StateID()
    {
      long result = (Implementation.StateID());
      return result;
    }

    public void ClearSelection()
    {
      Implementation.ClearSelection();
    }

    public void Import_FromParameters(RT_ParameterList.IParameterList parameters)
    {
      Implementation.Import_FromParameters(
        parameters);
    }

    public void Export_ToParameters(RT_ParameterList.IParameterList parameters)
    {
      Implementation.Export_ToParameters(
        parameters);
    }

    /// <summary>
    /// Both pins and both old nets are unwrapped; the native Container result is rewrapped.
    /// </summary>
    public Container SwapPins(Primitive pinA, Primitive pinB, Primitive oldNetA, Primitive oldNetB)
    {
      Container result = GetManagedWrapper<Container>(Implementation.SwapPins(
        pinA?.Implementation, pinB?.Implementation, oldNetA?.Implementation, oldNetB?.Implementation));
      return result;
    }

    public void UpdatePinPairsDescriptorAndUniqueIDs()
    {
      Implementation.UpdatePinPairsDescriptorAndUniqueIDs();
    }

    public void ClearUniqueIDForMissingPrimitives()
    {
      Implementation.ClearUniqueIDForMissingPrimitives();
    }

    public void Clear()
    {
      Implementation.Clear();
    }

    #endregion

    #region Wrapper implementation for C# properties

    /// <summary>
    /// Board, Graph and PathFinder are fetched again on each read through the protected getters,
    /// not cached.
    /// </summary>
    public Primitive Board
    {
      get { return GetBoard(); }
    }

    public ConnectivityGraph Graph
    {
      get { return GetConnectivityGraph(); }
    }

    public FindPath PathFinder
    {
      get { return GetPathFinder(); }
    }

    public int PinPairsCount
    {
      get { return GetState_PinPairsCount(); }
    }

    #endregion

    /// <summary>
    /// Array indexer
    /// </summary>
    public PinPairsManager._PinPairs PinPairs
    {
      // Returns this object as _PinPairs, so PinPairs[i] ends up in GetState_PinPair(i).
      get { return this; }
    }

    // explicit implementation of how _PinPairs interface is implemented
    PinPair _PinPairs.this[int aIndex]
    {
      // Has no setter: pin pairs are added through Insert or the creation methods, not through
      // this indexer.
      get { return GetState_PinPair(aIndex); }
    }

    /// <summary>
    /// Fetched from the native side and rewrapped on every read.
    /// </summary>
    public Container PinPairsContainer
    {
      get { return GetState_PinPairsContainer(); }
    }


    [CLSCompliant(false)]
    internal PinPairsManager_intf.IPinPairsManagerImplementation Implementation
    {
      // Casts the base implementation field to the pin-pair manager interface; any other type
      // would throw InvalidCastException.
      get { return (PinPairsManager_intf.IPinPairsManagerImplementation)implementation; }
    }
  }
}
