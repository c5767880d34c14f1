namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Provides wrapper for the Net class that is a native-based IPCB_Net implementation.
/// </summary>
public class Net : Group {
    /// <summary>
    /// Initializes a new instance of the <see cref="Net"/> class.
    /// </summary>
    public Net() : base(false, false) {
        // The native implementation is created before it is initialised, because InitAfterCreation
        // is called through Implementation, which casts the field that CreateImplementation fills
        // in.
        InvokeCreateImplementation();

        // Initialises a fresh native net with no existing data-model primitive behind it.
        Implementation.InitAfterCreation();
    }
        
    /// <summary>
    /// Initializes a new instance of the <see cref="Net"/> class
    /// that wraps the specified PCBDM primitive instance created by the native code.
    /// </summary>
    public Net(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) {
        // The implementation has to exist before the native primitive can be attached to it, so
        // the order of these two calls matters.
        InvokeCreateImplementation();

        // Binds this wrapper to a primitive that native code already owns, instead of initialising
        // a new empty net.
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Prevents a default instance of the <see cref="Net"/> class from being created.
    /// </summary>
    protected Net(bool dummy1, bool dummy2) : base(false, false) {
    }

    /// <summary>
    /// Creates a wrapper with no implementation, so every member that goes through Implementation
    /// works on a null field until one is assigned.
    /// </summary>
    internal static Net CreateDefault() {
        // The two flags only pick the constructor that skips InvokeCreateImplementation; their
        // values are never read.
        return new Net(false, false);
    }
        
    /// <summary>
    /// Gets or sets the Name of this net.
    /// </summary>
    public string Name { 
        get { return GetProperty_Name(); }
        set { SetProperty_Name(value); }
    }

    private string GetProperty_Name() { 
        return Implementation.GetProperty_Name();
    }

    private void SetProperty_Name(string aValue) { 
        Implementation.SetProperty_Name(aValue);
    }

    /// <summary>
    /// Gets or sets the LoopRemoval flag.
    /// </summary>
    public bool LoopRemoval { 
        get { return GetProperty_LoopRemoval(); }
        set { SetProperty_LoopRemoval(value); }
    }

    private bool GetProperty_LoopRemoval() { 
        return Implementation.GetProperty_LoopRemoval();
    }

    private void SetProperty_LoopRemoval(bool aValue) { 
        Implementation.SetProperty_LoopRemoval(aValue);
    }

    /// <summary>
    /// Gets or sets the first net in the differential pair.
    /// </summary>
    public Primitive DifferentialPair { 
        get { return GetProperty_DifferentialPair(); }
        set { SetProperty_DifferentialPair(value); }
    }

    private Primitive GetProperty_DifferentialPair() { 
        // The native result is mapped back to its managed wrapper, so callers get a Primitive and
        // never the raw implementation.
        return GetManagedWrapper<Primitive>(Implementation.GetProperty_DifferentialPair());
    }

    private void SetProperty_DifferentialPair(Primitive aValue) {
        // A null wrapper is passed on as a null implementation, which lets a caller clear the pair
        // without a managed null check.
        Implementation.SetProperty_DifferentialPair(aValue?.Implementation);
    }

    /// <summary>
    /// Gets or sets the Color (BGR) of this net.
    /// </summary>
    public uint Color { 
        get { return GetProperty_Color(); }
        set { SetProperty_Color(value); }
    }

    private uint GetProperty_Color() { 
        return Implementation.GetProperty_Color();
    }

    private void SetProperty_Color(uint aValue) { 
        Implementation.SetProperty_Color(aValue);
    }

    /// <summary>
    /// Gets or sets the OverrideColorForDraw flag.
    /// </summary>
    public bool OverrideColorForDraw { 
        get { return GetProperty_OverrideColorForDraw(); }
        set { SetProperty_OverrideColorForDraw(value); }
    }

    private bool GetProperty_OverrideColorForDraw() { 
        return Implementation.GetProperty_OverrideColorForDraw();
    }

    private void SetProperty_OverrideColorForDraw(bool aValue) { 
        Implementation.SetProperty_OverrideColorForDraw(aValue);
    }

    /// <summary>
    /// Gets or sets the ConnectsVisible flag.
    /// </summary>
    public bool ConnectsVisible { 
        get { return GetProperty_ConnectsVisible(); }
        set { SetProperty_ConnectsVisible(value); }
    }

    private bool GetProperty_ConnectsVisible() { 
        return Implementation.GetProperty_ConnectsVisible();
    }

    private void SetProperty_ConnectsVisible(bool aValue) { 
        Implementation.SetProperty_ConnectsVisible(aValue);
    }

    /// <summary>
    /// Gets or sets the JumpersVisible flag.
    /// </summary>
    public bool JumpersVisible { 
        get { return GetProperty_JumpersVisible(); }
        set { SetProperty_JumpersVisible(value); }
    }

    private bool GetProperty_JumpersVisible() { 
        return Implementation.GetProperty_JumpersVisible();
    }

    private void SetProperty_JumpersVisible(bool aValue) { 
        Implementation.SetProperty_JumpersVisible(aValue);
    }

    /// <summary>
    /// Gets or sets the hash map containing the classes to which this net belongs.
    /// </summary>
    public StringHashMap OwnerClasses { 
        get { return GetProperty_OwnerClasses(); }
        set { SetProperty_OwnerClasses(value); }
    }

    private StringHashMap GetProperty_OwnerClasses() { 
        // Returns the managed wrapper of the native map, not a separate managed collection.
        return GetManagedWrapper<StringHashMap>(Implementation.GetProperty_OwnerClasses());
    }

    private void SetProperty_OwnerClasses(StringHashMap aValue) {
        // Passing null hands a null map to the native side.
        Implementation.SetProperty_OwnerClasses(aValue?.Implementation);
    }

    /// <summary>
    /// Gets the array containing the manual routing default width for the net.
    /// </summary>
    public LayerToCoordWrapper ManualRoutingWidth { 
        get { return GetProperty_ManualRoutingWidth(); }
    }

    private LayerToCoordWrapper GetProperty_ManualRoutingWidth() { 
        // There is no setter, so callers change the widths through the wrapper this returns.
        return GetManagedWrapper<LayerToCoordWrapper>(Implementation.GetProperty_ManualRoutingWidth());
    }

    /// <summary>
    /// Backs the ConnectivelyInvalid getter. The setter goes through SetState_ConnectivelyInvalid
    /// instead, so reads and writes use different native members.
    /// </summary>
    private bool GetProperty_ConnectivelyInvalid() { 
        return Implementation.GetProperty_ConnectivelyInvalid();
    }

    /// <summary>
    /// Gets or sets the TouchTimestamp used to compute if the object needs saving.
    /// </summary>
    public uint TouchTimestamp { 
        get { return GetProperty_TouchTimestamp(); }
        set { SetProperty_TouchTimestamp(value); }
    }

    private uint GetProperty_TouchTimestamp() { 
        return Implementation.GetProperty_TouchTimestamp();
    }

    private void SetProperty_TouchTimestamp(uint aValue) { 
        Implementation.SetProperty_TouchTimestamp(aValue);
    }

    /// <summary>
    /// Gets or sets the CleanupNetRequest flag.
    /// </summary>
    public bool CleanupNetRequest { 
        get { return GetProperty_CleanupNetRequest(); }
        set { SetProperty_CleanupNetRequest(value); }
    }

    private bool GetProperty_CleanupNetRequest() { 
        return Implementation.GetProperty_CleanupNetRequest();
    }

    private void SetProperty_CleanupNetRequest(bool aValue) { 
        Implementation.SetProperty_CleanupNetRequest(aValue);
    }

    /// <summary>
    /// Gets or sets the routing track width of the net.
    /// </summary>
    public LayerToCoordWrapper RoutingWidth { 
        get { return GetProperty_RoutingWidth(); }
        set { SetProperty_RoutingWidth(value); }
    }

    private LayerToCoordWrapper GetProperty_RoutingWidth() { 
        return GetManagedWrapper<LayerToCoordWrapper>(Implementation.GetProperty_RoutingWidth());
    }

    private void SetProperty_RoutingWidth(LayerToCoordWrapper aValue) {
        Implementation.SetProperty_RoutingWidth(aValue?.Implementation);
    }

    /// <summary>
    /// Gets or sets the viastyle used for manual routing.
    /// </summary>
    public ViaStyleParams RoutingViaStyle { 
        get { return GetProperty_RoutingViaStyle(); }
        set { SetProperty_RoutingViaStyle(value); }
    }

    private ViaStyleParams GetProperty_RoutingViaStyle() { 
        // Shared by RoutingViaStyle and ManualRoutingViaStyle, so both properties read the same
        // native value.
        return GetManagedWrapper<ViaStyleParams>(Implementation.GetProperty_RoutingViaStyle());
    }

    /// <summary>
    /// Gets or sets the manualRoutingViaStyle used for manual routing.
    /// </summary>
    public ViaStyleParams ManualRoutingViaStyle { 
        // Uses the same accessors as RoutingViaStyle, so a set through either property is visible
        // through the other.
        get { return GetProperty_RoutingViaStyle(); }
        set { SetProperty_RoutingViaStyle(value); }
    }

    /// <summary>
    /// The only via style setter. Both via style properties write through it.
    /// </summary>
    private void SetProperty_RoutingViaStyle(ViaStyleParams aValue) {
        Implementation.SetProperty_RoutingViaStyle(aValue?.Implementation);
    }

    /// <summary>
    /// Gets or sets the net's target length.
    /// </summary>
    public int TargetLength { 
        get { return GetProperty_TargetLength(); }
        set { SetProperty_TargetLength(value); }
    }

    private int GetProperty_TargetLength() { 
        return Implementation.GetProperty_TargetLength();
    }

    private void SetProperty_TargetLength(int aValue) { 
        Implementation.SetProperty_TargetLength(aValue);
    }

    private rt_basic.TLiveHighlightMode GetState_LiveHighlightMode() { 
        return Implementation.GetState_LiveHighlightMode();
    }

    private void SetState_LiveHighlightMode(rt_basic.TLiveHighlightMode value) { 
        Implementation.SetState_LiveHighlightMode(value);
    }

    private bool GetState_InDifferentialPair() { 
        return Implementation.GetState_InDifferentialPair();
    }

    private void SetState_ConnectivelyInvalid(bool value) { 
        Implementation.SetState_ConnectivelyInvalid(value);
    }

    private bool GetState_UseDelayUnits() { 
        return Implementation.GetState_UseDelayUnits();
    }

    private bool GetState_IsRoutedLengthValid() {
        return Implementation.GetState_IsRoutedLengthValid();
    }

    private bool GetState_IsManhattanLengthValid() {
        return Implementation.GetState_IsManhattanLengthValid();
    }

    private bool GetState_IsEstimatedLengthValid() {
        return Implementation.GetState_IsEstimatedLengthValid();
    }

    private bool GetState_IsDelayTotalValid() {
        return Implementation.GetState_IsDelayTotalValid();
    }

    private bool GetState_IsSignalDelayValid() {
        return Implementation.GetState_IsSignalDelayValid();
    }

    private bool GetState_IsSignalLengthValid() {
        return Implementation.GetState_IsSignalLengthValid();
    }

    private bool GetState_IsCurrentTotalValid() {
        return Implementation.GetState_IsCurrentTotalValid();
    }

    private bool GetState_IsResistanceTotalValid() {
        return Implementation.GetState_IsResistanceTotalValid();
    }

    /// <summary>
    /// Gets or sets the net analyzer that is associated with the net.
    /// </summary>
    public object NetAnalyzer { 
        get { return GetProperty_NetAnalyzer(); }
        set { SetProperty_NetAnalyzer(value); }
    }

    /// <summary>
    /// The analyzer is held as an untyped object and passed to and from native code without any
    /// managed conversion.
    /// </summary>
    private object GetProperty_NetAnalyzer() { 
        return Implementation.GetProperty_NetAnalyzer();
    }

    private void SetProperty_NetAnalyzer(object aValue) { 
        Implementation.SetProperty_NetAnalyzer(aValue);
    }

    /// <summary>
    /// Gets the state identifier of the net.
    /// </summary>
    public uint StateID { 
        get { return GetProperty_StateID(); }
    }

    private uint GetProperty_StateID() { 
        return Implementation.GetProperty_StateID();
    }

    /// <summary>
    /// Create an implementation for this wrapper object.
    /// </summary>
    /// <remarks>
    /// Overrides the base method.
    /// Called by InvokeCreateImplementation in base class constructor.
    /// </remarks>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() {
        // IntPtr.Zero hands the factory no existing native object. The wrapper registers itself
        // right away so that GetManagedWrapper can map native results back to it.
        implementation = NativeImplementationFactory.Instance.CreateNetImplementation(System.IntPtr.Zero);
        // Registration has to happen before the implementation is returned, because the
        // InitAfterCreation calls in the constructors run straight after this.
        implementation.SetManagedWrapper(this);

        return implementation;
    }

    /// <summary>
    /// This copies manual routing information for single sided nets, back to a DISTINCT net.
    /// </summary>
    public void CopyTo_ManualRoutingInfo(Net otherNet) {
        // A null target is forwarded as a null implementation, and the summary asks for a net
        // distinct from this one.
        Implementation.CopyTo_ManualRoutingInfo(otherNet?.Implementation);
    }
    
    /// <summary>
    /// Rebuild connections.
    /// In this version rebuild all net.
    /// </summary>
    public void Rebuild() {
        Implementation.Rebuild();
    }

    /// <summary>
    /// Set the net's state to 'invalid' wrt connectivity (and highlight, etc.)
    /// but nothing else.
    /// </summary>
    public void ConnectivelyInValidate_NoStateChange() {
        Implementation.ConnectivelyInValidate_NoStateChange();
    }

    /// <summary>
    /// Set the net's connective state to 'valid'.
    /// </summary>
    public void ConnectivelyValidate() {
        Implementation.ConnectivelyValidate();
    }

    /// <summary>
    /// Returns the net's routed length.
    /// </summary>
    public long GetState_RoutedLength() {
        return Implementation.GetState_RoutedLength();
    }

    /// <summary>
    /// Returns the net's Manhattan length.
    /// </summary>
    /// <remarks>
    /// The Manhattan length is the airwire length from a source pad
    /// to a destination pad through one or more vias. This is the physical
    /// length of the transmission line if a limited rectilinear mode ('Manhattan')
    /// is used for routing where all traces travel perpendicularly.
    /// </remarks>
    public long GetState_ManhattanLength() {
        return Implementation.GetState_ManhattanLength();
    }

    /// <summary>
    /// Returns the net's estimated length.
    /// </summary>
    public long GetState_EstimatedLength() {
        return Implementation.GetState_EstimatedLength();
    }

    /// <summary>
    /// Returns the net's signal length.
    /// Note that this value is currently calculated as the Routed Length minus the Pad Thrus x 2 *
    /// PCB Unit Setting for PTH Unconnected Length.
    /// </summary>
    public long GetState_SignalLength() {
        // By the summary, each pad thru is counted twice, times the PTH unconnected length
        // setting; for example, routed 10000 with 3 pad thrus and a setting of 50 gives 10000 -
        // 3*2*50 = 9700.
        return Implementation.GetState_SignalLength();
    }

    /// <summary>
    /// Returns the net's via count.
    /// </summary>
    public int GetState_ViaCount() {
        return Implementation.GetState_ViaCount();
    }

    /// <summary>
    /// Returns the net's pin count.
    /// </summary>
    /// <remarks>
    /// Includes only primitives with a designator, eg. Pad, PadThru.
    /// It is reasonably time-efficient (about 1ms per call). To get around costing/graphed jumpers.
    /// </remarks>
    public int GetState_PinCount() {
        // By the remarks, this counts only primitives that have a designator.
        return Implementation.GetState_PinCount();
    }

    /// <summary>
    /// Returns the net's cached pin count, without recaching (RebuildConnections) the net.
    /// </summary>
    public int GetState_CachedPinCount() {
        // By the summary, reads the cached count without rebuilding connections, so it can lag
        // behind GetState_PinCount.
        return Implementation.GetState_CachedPinCount();
    }

    /// <summary>
    /// Returns the net's delay total.
    /// </summary>
    public double GetState_DelayTotal() {
        return Implementation.GetState_DelayTotal();
    }

    /// <summary>
    /// Returns the net's signal delay.
    /// </summary>
    public double GetState_SignalDelay() {
        return Implementation.GetState_SignalDelay();
    }

    /// <summary>
    /// Returns the net's current total.
    /// </summary>
    public double GetState_CurrentTotal() {
        return Implementation.GetState_CurrentTotal();
    }

    /// <summary>
    /// Returns the net's resistance total.
    /// </summary>
    public double GetState_ResistanceTotal() {
        return Implementation.GetState_ResistanceTotal();
    }

    /// <summary>
    /// Returns the net's RoutedLengthWBIncluded flag.
    /// </summary>
    public bool GetState_RoutedLengthWBIncluded() {
        return Implementation.GetState_RoutedLengthWBIncluded();
    }

    /// <summary>
    /// Sets the net's routed length.
    /// </summary>
    public void SetState_RoutedLength(long aValue) {
        Implementation.SetState_RoutedLength(aValue);
    }

    /// <summary>
    /// Sets the net's Manhattan length.
    /// </summary>
    public void SetState_ManhattanLength(long aValue) {
        Implementation.SetState_ManhattanLength(aValue);
    }

    /// <summary>
    /// Sets the net's estimated length.
    /// </summary>
    public void SetState_EstimatedLength(long aValue) {
        Implementation.SetState_EstimatedLength(aValue);
    }

    /// <summary>
    /// Sets the net's signal length.
    /// </summary>
    public void SetState_SignalLength(long aValue) {
        Implementation.SetState_SignalLength(aValue);
    }

    /// <summary>
    /// Sets the net's delay total.
    /// </summary>
    public void SetState_DelayTotal(double aValue) {
        Implementation.SetState_DelayTotal(aValue);
    }

    /// <summary>
    /// Sets the net's signal delay.
    /// </summary>
    public void SetState_SignalDelay(double aValue) {
        Implementation.SetState_SignalDelay(aValue);
    }

    /// <summary>
    /// Sets the net's current total.
    /// </summary>
    public void SetState_CurrentTotal(double aValue) {
        Implementation.SetState_CurrentTotal(aValue);
    }

    /// <summary>
    /// Sets the net's resistance total.
    /// </summary>
    public void SetState_ResistanceTotal(double aValue) {
        Implementation.SetState_ResistanceTotal(aValue);
    }

    /// <summary>
    /// Sets the net's RoutedLengthWBIncluded flag.
    /// </summary>
    public void SetState_RoutedLengthWBIncluded(bool aValue) {
        Implementation.SetState_RoutedLengthWBIncluded(aValue);
    }

    /// <summary>
    /// Rebuilds the net's connections as a side-effect, returns number of 'tracks'.
    /// </summary>
    public int GetState_TrackCount() {
        // This getter has a side effect: by the summary, it rebuilds the net's connections before
        // counting.
        return Implementation.GetState_TrackCount();
    }

    /// <summary>
    /// Returns the net's pad with the specified Name or NULL if it is not found.
    /// Rebuilds the net's connections as a side-effect.
    /// </summary>
    public Primitive Getstate_PadByName(string s) {
        // Returns null when no pad matches, and per the summary it rebuilds connections every
        // time.
        return GetManagedWrapper<Primitive>(Implementation.Getstate_PadByName(s));
    }

    /// <summary>
    /// Returns the net's pad with the specified PinDescription or NULL if it is not found.
    /// Rebuilds the net's connections as a side-effect if it is not valid.
    /// </summary>
    public Primitive Getstate_PadByPinDescription(string s) { 
        // Unlike the lookup by name, this rebuilds connections only when they are not valid.
        return GetManagedWrapper<Primitive>(Implementation.Getstate_PadByPinDescription(s));
    }

    /// <summary>
    /// Returns the net's complete bounding rectangle, including via pads and via-holes.
    /// </summary>
    public void GetState_BrokenNetBoundingRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY) {
        // The four values come back through ref parameters and are filled in by the native call.
        Implementation.GetState_BrokenNetBoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
    }

    /// <summary>
    /// Sets selection of all primitives that are part of the net.
    /// </summary>
    public void SetSelection_PrimitivesInNet(bool aSelected) { 
        Implementation.SetSelection_PrimitivesInNet(aSelected);
    }

    /// <summary>
    /// Returns whether the net is highlighted or not.
    /// </summary>
    public bool GetState_IsHighlighted() {
        return Implementation.GetState_IsHighlighted();
    }

    /// <summary>
    /// Sets the net to be highlighted.
    /// </summary>
    public void SetState_IsHighlighted() {
        // Takes no argument, so this can only switch highlighting on.
        Implementation.SetState_IsHighlighted();
    }

    /// <summary>
    /// Gets the subnets contained in the net.
    /// </summary>
    public Group GetSubnets() { 
        return GetManagedWrapper<Group>(Implementation.GetSubnets());
    }

    /// <summary>
    /// Invokes the SubnetIndices_Set method on all primitives in the net.
    /// </summary>
    public void SubnetIndices_Set() {
        Implementation.SubnetIndices_Set();
    }

    /// <summary>
    /// Invokes the SubnetIndices_Reset method on all primitives in the net.
    /// </summary>
    public void SubnetIndices_Reset() {
        Implementation.SubnetIndices_Reset();
    }
    
    /// <summary>
    /// Informs if the net contains any jumpers.
    /// </summary>
    public bool HasJumpers() { 
        return Implementation.HasJumpers();
    }

    /// <summary>
    /// Called after having modified (eg. drag, undo of drag) a single primitive in this net.
    /// </summary>
    public void OnEndModifyPrimitive(Primitive p) { 
        // A null primitive is forwarded as a null implementation.
        Implementation.OnEndModifyPrimitive(p?.Implementation);
    }

    /// <summary>
    /// Invokes the RecalculateLength method.
    /// </summary>
    public void RecalculateLength() { 
        Implementation.RecalculateLength();
    }

    /// <summary>
    /// Invalidates VIAS connected to this net.
    /// </summary>
    public void InvalidateViaHeight(int alx, int aly, int ahx, int ahy) { 
        // The four ints are passed in the same low-X, low-Y, high-X, high-Y order as the bounding
        // rectangle call.
        Implementation.InvalidateViaHeight(alx, aly, ahx, ahy); 
    }

    /// <summary>
    /// Gets a value indicating whether the Disabled Net length calculation has been performed.
    /// </summary>
    public bool GetState_IsDisabledLength() { 
        return Implementation.GetState_IsDisabledLength();
    }

    /// <summary>
    /// Invokes the InvalidateDisabledNetLength method.
    /// </summary>
    public void InvalidateDisabledNetLength() { 
        Implementation.InvalidateDisabledNetLength();
    }

    /// <summary>
    /// Invokes the Clean method.
    /// </summary>
    public void Clean() {
        Implementation.Clean();
    }

    /// <summary>
    /// Gets a value indicating whether the Disabled Net length calculation has been performed.
    /// </summary>
    public bool IsDisabledLength { 
        get { return GetState_IsDisabledLength(); }
    }
    
    /// <summary>
    /// Gets or sets a value indicating whether the net is connectively invalid or not.
    /// </summary>
    public bool ConnectivelyInvalid { 
        // Reads through GetProperty_ConnectivelyInvalid and writes through
        // SetState_ConnectivelyInvalid.
        get { return GetProperty_ConnectivelyInvalid(); }
        set { SetState_ConnectivelyInvalid(value); }
    }

    /// <summary>
    /// Gets and sets the LiveHighlightMode for this net (based on it's color).
    /// </summary>
    public rt_basic.TLiveHighlightMode LiveHighlightMode { 
        get { return GetState_LiveHighlightMode(); }
        set { SetState_LiveHighlightMode(value); }
    }

    /// <summary>
    /// Gets a value indicating whether this net is in a differential pair.
    /// </summary>
    public bool InDifferentialPair { 
        get { return GetState_InDifferentialPair(); }
    }

    /// <summary>
    /// Gets a value indicating whether this net uses delay units or not.
    /// </summary>
    public bool UseDelayUnits { 
        get { return GetState_UseDelayUnits(); }
    }

    /// <summary>
    /// Gets a value indicating whether the net's routed length is valid.
    /// </summary>
    public bool IsRoutedLengthValid { 
        get { return GetState_IsRoutedLengthValid(); }
    }

    /// <summary>
    /// Gets a value indicating whether the net's Manhattan length is valid.
    /// </summary>
    public bool IsManhattanLengthValid { 
        get { return GetState_IsManhattanLengthValid(); }
    }

    /// <summary>
    /// Gets a value indicating whether the net's estimated length is valid.
    /// </summary>
    public bool IsEstimatedLengthValid { 
        get { return GetState_IsEstimatedLengthValid(); }
    }

    /// <summary>
    /// Gets a value indicating whether the net's delay total is valid.
    /// </summary>
    public bool IsDelayTotalValid { 
        get { return GetState_IsDelayTotalValid(); }
    }

    /// <summary>
    /// Gets a value indicating whether the net's signal delay is valid.
    /// </summary>
    public bool IsSignalDelayValid { 
        get { return GetState_IsSignalDelayValid(); }
    }

    /// <summary>
    /// Gets a value indicating whether the net's signal length is valid.
    /// </summary>
    public bool IsSignalLengthValid { 
        get { return GetState_IsSignalLengthValid(); }
    }

    /// <summary>
    /// Gets a value indicating whether the net's current total is valid.
    /// </summary>
    public bool IsCurrentTotalValid { 
        get { return GetState_IsCurrentTotalValid(); }
    }

    /// <summary>
    /// Gets a value indicating whether the net's resistance total is valid.
    /// </summary>
    public bool IsResistanceTotalValid { 
        get { return GetState_IsResistanceTotalValid(); }
    }

    internal Netobj_intf.INetImplementation Implementation { 
        get {
            // A direct cast, so it throws if the field holds some other implementation type, and
            // it returns null when no implementation was ever created.
            return (Netobj_intf.INetImplementation)implementation;
        }
    }
}
