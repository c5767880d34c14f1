/*
 * Wraps a native via object for managed callers. Construction has the factory create the native
 * object, registers this wrapper on it, and then initialises it, optionally from a data-model
 * primitive. After that, every property and method reads or writes native state on each call, so
 * nothing is cached on the managed side. Wrapper arguments are reduced to their native
 * implementations, with null kept as null, and returned native objects are mapped back through
 * GetManagedWrapper. Per-layer values are exposed as indexers on small nested interfaces that the
 * class implements itself, which gives callers syntax such as via.StackSize[layer].
 */
using System;

using Melnotro.Dxp.Interfaces;

using static Melnotro.Pcb.Common.BaseGeometry;

using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.Via;
using Rtpcb;

namespace Melnotro.Pcb.DataModel.Wrappers {
    /// <summary>
    /// The nested interfaces are implemented explicitly. _StackSize and _SizeOnLayer both declare
    /// an int indexer keyed by layer, and two such indexers cannot both be public members of one
    /// class. Each indexer is therefore reached only through its matching property.
    /// </summary>
    public class Via : StackObject, Via._IsConnectedToPlane, Via._StackSize, Via._ShapeOnLayer, Via._SizeOnLayer {
        public interface _IsConnectedToPlane {
            bool this[RT_PCB.TV7_LayerWrapper aIndex] { get;set;}
        }

        public interface _ShapeOnLayer {
            RT_PCB.TShape this[RT_PCB.TV7_LayerWrapper aIndex] { get; }
        }

        public interface _SizeOnLayer {
            int this[RT_PCB.TV7_LayerWrapper l] { get;set;}
        }

        public interface _StackSize {
            int this[RT_PCB.TV7_LayerWrapper aIndex] { get;set;}
        }

        /// <summary>
        /// The native object must exist before InitAfterCreation is called, because Implementation
        /// only casts the field that CreateImplementation assigns.
        /// </summary>
        public Via() : base(false, false) {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        /// <summary>
        /// Uses the same order as the parameterless constructor. The data-model primitive goes
        /// straight to the native initialiser.
        /// </summary>
        public Via(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Builds a wrapper with no native object. Implementation stays null, so every forwarding
        /// member throws NullReferenceException until the field is assigned. CreateDefault relies
        /// on this constructor.
        /// </summary>
        protected Via(bool dummy1, bool dummy2) : base(false, false) {}

        /// <summary>
        /// Hides the inherited static factory of the same name, so Via.CreateDefault yields a Via
        /// rather than the base type.
        /// </summary>
        internal new static Via CreateDefault() {
            return new Via(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() {
            // The new native object is stored in the shared base field, which the Implementation
            // property casts. It is then registered with this wrapper and returned.
            implementation = NativeImplementationFactory.Instance.CreateViaImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Hides the base method. The managed LayerProc is wrapped by LayerProcWrapper.Create
        /// before the native side receives it, and aSkipEndingLayers is passed through unchanged.
        /// </summary>
        public new void ForEachStackLayer(bool aSkipEndingLayers, LayerProc aProc) {
            Implementation.ForEachStackLayer(aSkipEndingLayers, LayerProcWrapper.Create(aProc));
        }

        public void AddToStackedViaCache(Primitive aBoard) {
            Implementation.AddToStackedViaCache(aBoard?.Implementation);
        }

        public void CheckUpdateSkipViaPads(Via aOldVia = null) {
            Implementation.CheckUpdateSkipViaPads(aOldVia?.Implementation);
        }

        /// <summary>
        /// These overrides replace the base accessors, so base-class code that calls
        /// GetProperty_Mode or SetProperty_Mode on a via dispatches here to the via's native
        /// implementation.
        /// </summary>
        protected override RT_PCB.TPadMode GetProperty_Mode() {
            return Implementation.GetProperty_Mode();
        }

        protected override void SetProperty_Mode(RT_PCB.TPadMode aValue) {
            Implementation.SetProperty_Mode(aValue);
        }

        /// <summary>
        /// Each read asks the native object again. The data-model interface is returned as is, not
        /// wrapped.
        /// </summary>
        public IPCBDM_Via DMVia => GetProperty_DMVia();
        private IPCBDM_Via GetProperty_DMVia() {
            return Implementation.GetProperty_DMVia();
        }

        /// <summary>
        /// Returns this object typed as the nested interface, so via.IsConnectedToPlane[layer]
        /// reads or writes one layer's flag through the explicit indexer below. C# has no named
        /// indexed properties, so this pattern stands in for one.
        /// </summary>
        public _IsConnectedToPlane IsConnectedToPlane => this;

        bool _IsConnectedToPlane.this[RT_PCB.TV7_LayerWrapper aIndex] {
            get {return GetProperty_IsConnectedToPlane(aIndex);}
            set {SetProperty_IsConnectedToPlane(aIndex, value);}
        }

        private bool GetProperty_IsConnectedToPlane(RT_PCB.TV7_LayerWrapper aIndex) {
            return Implementation.GetProperty_IsConnectedToPlane(aIndex);
        }

        private void SetProperty_IsConnectedToPlane(RT_PCB.TV7_LayerWrapper aIndex, bool aValue) {
            Implementation.SetProperty_IsConnectedToPlane(aIndex, aValue);
        }

        /// <summary>
        /// Public face of the overridden accessors above. Assigning Mode goes straight to the
        /// native setter.
        /// </summary>
        public RT_PCB.TPadMode Mode {
            get {return GetProperty_Mode();}
            set {SetProperty_Mode(value);}
        }

        /// <summary>
        /// The four maximum-size properties are separate native values. Each is read and written on
        /// every access, and this wrapper applies no range check or ordering between them.
        /// </summary>
        public int MaxSize {
            get {return GetProperty_MaxSize();}
            set {SetProperty_MaxSize(value);}
        }

        public int MaxSizeSignalLayers {
            get {return GetProperty_MaxSizeSignalLayers();}
            set {SetProperty_MaxSizeSignalLayers(value);}
        }

        public int MaxSizeNoHole {
            get {return GetProperty_MaxSizeNoHole();}
            set {SetProperty_MaxSizeNoHole(value);}
        }

        public int MaxSizeInternalPlanes {
            get {return GetProperty_MaxSizeInternalPlanes();}
            set {SetProperty_MaxSizeInternalPlanes(value);}
        }

        /// <summary>
        /// Both tolerances go to the native members with the _IViaImplementation suffix. Values
        /// pass through unchecked, so their sign and units are those of the native side.
        /// </summary>
        public int HolePositiveTolerance {
            get {return GetProperty_HolePositiveTolerance();}
            set {SetProperty_HolePositiveTolerance(value);}
        }

        public int HoleNegativeTolerance {
            get {return GetProperty_HoleNegativeTolerance();}
            set {SetProperty_HoleNegativeTolerance(value);}
        }

        /// <summary>
        /// Returns this object as _StackSize. Its int indexer has the same signature as the one on
        /// _SizeOnLayer, which is why each is implemented explicitly and reached through its own
        /// property.
        /// </summary>
        public _StackSize StackSize => this;
        int _StackSize.this[RT_PCB.TV7_LayerWrapper aIndex] {
            get {return GetProperty_StackSize(aIndex);}
            set {SetProperty_StackSize(aIndex, value);}
        }

        /// <summary>
        /// Each call maps the native start layer to its managed LayerObject wrapper afresh.
        /// StopLayer does the same for the stop layer.
        /// </summary>
        private LayerObject GetProperty_StartLayer() {
            return GetManagedWrapper<LayerObject>(Implementation.GetProperty_StartLayer());
        }

        private LayerObject GetProperty_StopLayer() {
            return GetManagedWrapper<LayerObject>(Implementation.GetProperty_StopLayer());
        }

        private int GetProperty_StackSize(RT_PCB.TV7_LayerWrapper aIndex) {
            return Implementation.GetProperty_StackSize(aIndex);
        }

        /// <summary>
        /// The low and high layers are read and written as separate native values. Setting one here
        /// does not check or adjust the other.
        /// </summary>
        private RT_PCB.TV7_LayerWrapper GetProperty_vLowLayer() {
            return Implementation.GetProperty_vLowLayer();
        }

        private RT_PCB.TV7_LayerWrapper GetProperty_vHighLayer() {
            return Implementation.GetProperty_vHighLayer();
        }

        /// <summary>
        /// The 16-bit value is passed through unchanged in both directions.
        /// </summary>
        private ushort GetProperty_MultiLayerHighBits() {
            return Implementation.GetProperty_MultiLayerHighBits();
        }

        private void SetProperty_StackSize(RT_PCB.TV7_LayerWrapper aIndex, int aValue) {
            Implementation.SetProperty_StackSize(aIndex, aValue);
        }

        private void SetProperty_vLowLayer(RT_PCB.TV7_LayerWrapper aValue) {
            Implementation.SetProperty_vLowLayer(aValue);
        }

        private void SetProperty_vHighLayer(RT_PCB.TV7_LayerWrapper aValue) {
            Implementation.SetProperty_vHighLayer(aValue);
        }

        private void SetProperty_MultiLayerHighBits(ushort aValue) {
            Implementation.SetProperty_MultiLayerHighBits(aValue);
        }

        /// <summary>
        /// Public pair over the low and high layer accessors. Writes reach the native object one at
        /// a time, in whatever order the caller assigns them.
        /// </summary>
        public RT_PCB.TV7_LayerWrapper vLowLayer {
            get {return GetProperty_vLowLayer();}
            set {SetProperty_vLowLayer(value);}
        }

        public RT_PCB.TV7_LayerWrapper vHighLayer {
            get {return GetProperty_vHighLayer();}
            set {SetProperty_vHighLayer(value);}
        }

        public ushort MultiLayerHighBits {
            get {return GetProperty_MultiLayerHighBits();}
            set {SetProperty_MultiLayerHighBits(value);}
        }

        /// <summary>
        /// Read-only: the explicit indexer has only a getter, so the shape on a layer cannot be set
        /// through this wrapper.
        /// </summary>
        public _ShapeOnLayer ShapeOnLayer => this;
        RT_PCB.TShape _ShapeOnLayer.this[RT_PCB.TV7_LayerWrapper aIndex] {
            get {return GetProperty_ShapeOnLayer(aIndex);}
        }

        private RT_PCB.TShape GetProperty_ShapeOnLayer(RT_PCB.TV7_LayerWrapper aIndex) {
            return Implementation.GetProperty_ShapeOnLayer(aIndex);
        }

        /// <summary>
        /// Top, middle and bottom sizes each have their own native getter and setter. This class
        /// enforces no relation between them and Size or SizeOnLayer.
        /// </summary>
        public int TopSize {
            get {return GetProperty_TopSize();}
            set {SetProperty_TopSize(value);}
        }

        public int MidSize {
            get {return GetProperty_MidSize();}
            set {SetProperty_MidSize(value);}
        }

        public int BotSize {
            get {return GetProperty_BotSize();}
            set {SetProperty_BotSize(value);}
        }

        private void SetProperty_BotSize(int aValue) {
            Implementation.SetProperty_BotSize(aValue);
        }

        private void SetProperty_MidSize(int aValue) {
            Implementation.SetProperty_MidSize(aValue);
        }

        private void SetProperty_TopSize(int aValue) {
            Implementation.SetProperty_TopSize(aValue);
        }

        private int GetProperty_BotSize() {
            return Implementation.GetProperty_BotSize();
        }

        private int GetProperty_MidSize() {
            return Implementation.GetProperty_MidSize();
        }

        private int GetProperty_TopSize() {
            return Implementation.GetProperty_TopSize();
        }

        private int GetProperty_HolePositiveTolerance() {
            return Implementation.GetProperty_HolePositiveTolerance_IViaImplementation();
        }

        private void SetProperty_HolePositiveTolerance(int aValue) {
            Implementation.SetProperty_HolePositiveTolerance_IViaImplementation(aValue);
        }

        private int GetProperty_HoleNegativeTolerance() {
            return Implementation.GetProperty_HoleNegativeTolerance_IViaImplementation();
        }

        private void SetProperty_HoleNegativeTolerance(int aValue) {
            Implementation.SetProperty_HoleNegativeTolerance_IViaImplementation(aValue);
        }

        /// <summary>
        /// Uses the native GetState_ and SetState_ accessors rather than property accessors. Reads
        /// and writes still happen immediately on the native object.
        /// </summary>
        public RT_PCB.TDrillLayerPairType DrillLayerPairType {
            get {return GetState_DrillLayerPairType();}
            set {SetState_DrillLayerPairType(value);}
        }

        private RT_PCB.TDrillLayerPairType GetState_DrillLayerPairType() {
            return Implementation.GetState_DrillLayerPairType();
        }

        private void SetState_DrillLayerPairType(RT_PCB.TDrillLayerPairType aValue) {
            Implementation.SetState_DrillLayerPairType(aValue);
        }

        /// <summary>
        /// Each height is fetched from the native object on every call. The list overload passes
        /// the group's implementation, or null when the group is null.
        /// </summary>
        public int GetState_Height() {
            return Implementation.GetState_Height();
        }

        public int GetState_Height_For_List(Group list) {
            return Implementation.GetState_Height_For_List(list?.Implementation);
        }

        public int GetState_FullViaHeight() {
            return Implementation.GetState_FullViaHeight();
        }

        /// <summary>
        /// The delay comes back as a double straight from the native side, with no unit conversion
        /// here.
        /// </summary>
        public double GetState_Delay() {
            return Implementation.GetState_Delay();
        }


        /// <summary>
        /// Expression-bodied, so each read performs a fresh native lookup and wrapper mapping. Keep
        /// the result in a local if it is needed repeatedly.
        /// </summary>
        public LayerObject StartLayer => GetProperty_StartLayer();

        public LayerObject StopLayer => GetProperty_StopLayer();

        private int GetProperty_MaxSize() {
            return Implementation.GetProperty_MaxSize();
        }

        private int GetProperty_MaxSizeSignalLayers() {
            return Implementation.GetProperty_MaxSizeSignalLayers();
        }

        private int GetProperty_MaxSizeNoHole() {
            return Implementation.GetProperty_MaxSizeNoHole();
        }

        private int GetProperty_MaxSizeInternalPlanes() {
            return Implementation.GetProperty_MaxSizeInternalPlanes();
        }

        private void SetProperty_MaxSize(int aValue) {
            Implementation.SetProperty_MaxSize(aValue);
        }

        private void SetProperty_MaxSizeSignalLayers(int aValue) {
            Implementation.SetProperty_MaxSizeSignalLayers(aValue);
        }

        private void SetProperty_MaxSizeNoHole(int aValue) {
            Implementation.SetProperty_MaxSizeNoHole(aValue);
        }

        private void SetProperty_MaxSizeInternalPlanes(int aValue) {
            Implementation.SetProperty_MaxSizeInternalPlanes(aValue);
        }

        /// <summary>
        /// A plain native flag. Setting it here neither computes nor validates any size; that work
        /// happens only through the native calls behind ValidateSizes and the related methods.
        /// </summary>
        public bool SizesValid {
            get {return GetProperty_SizesValid();}
            set {SetProperty_SizesValid(value);}
        }

        private bool GetProperty_SizesValid() {
            return Implementation.GetProperty_SizesValid();
        }

        private void SetProperty_SizesValid(bool aValue) {
            Implementation.SetProperty_SizesValid(aValue);
        }

        public bool Plated => GetProperty_Plated();

        public int Size {
            get {return GetProperty_Size();}
            set {SetProperty_Size(value);}
        }

        /// <summary>
        /// Returns this object as _SizeOnLayer. Reads and writes of one layer's size go to the
        /// native per-layer accessors.
        /// </summary>
        public _SizeOnLayer SizeOnLayer => this;
        int _SizeOnLayer.this[RT_PCB.TV7_LayerWrapper l] {
            get {return GetProperty_SizeOnLayer(l);}
            set {SetProperty_SizeOnLayer(l, value);}
        }

        private int GetProperty_SizeOnLayer(RT_PCB.TV7_LayerWrapper aIndex) {
            return Implementation.GetProperty_SizeOnLayer(aIndex);
        }

        private void SetProperty_SizeOnLayer(RT_PCB.TV7_LayerWrapper aIndex, int aValue) {
            Implementation.SetProperty_SizeOnLayer(aIndex, aValue);
        }

        public int ShieldingRow {
            get {return GetProperty_ShieldingRow();}
            set {SetProperty_ShieldingRow(value);}
        }

        /// <summary>
        /// A read maps the native source to a StackObject wrapper. A write passes the value's
        /// implementation, so assigning null hands null to the native setter.
        /// </summary>
        public StackObject SourceObject {
            get {return GetProperty_SourceObject();}
            set {SetProperty_SourceObject(value);}
        }

        private StackObject GetProperty_SourceObject() {
            return GetManagedWrapper<StackObject>(Implementation.GetProperty_SourceObject());
        }

        /// <summary>
        /// IsBackDrill and TopBottomBackDrill can be written, but IsTopBackDrill and
        /// IsBottomBackDrill are read-only. They can change only through the native object.
        /// </summary>
        public bool IsBackDrill {
            get {return GetProperty_IsBackDrill();}
            set {SetProperty_IsBackDrill(value);}
        }

        public bool IsTopBackDrill => GetProperty_IsTopBackDrill();

        public bool IsBottomBackDrill => GetProperty_IsBottomBackDrill();

        public bool TopBottomBackDrill {
            get {return GetProperty_TopBottomBackDrill();}
            set {SetProperty_TopBottomBackDrill(value);}
        }

        /// <summary>
        /// The structure type and structure are native types passed through without wrapping in
        /// either direction.
        /// </summary>
        public RT_PCB.TViaStructureType ViaStructureType {
            get {return GetProperty_ViaStructureType();}
            set {SetProperty_ViaStructureType(value);}
        }

        public RT_PCB.IPCB_ViaStructure ViaStructure {
            get {return GetProperty_ViaStructure();}
            set {SetProperty_ViaStructure(value);}
        }

        public int PatternId {
            get {return GetProperty_PatternId();}
            set {SetProperty_PatternId(value);}
        }

        private int GetProperty_Size() {
            return Implementation.GetProperty_Size();
        }

        private void SetProperty_Size(int aValue) {
            Implementation.SetProperty_Size(aValue);
        }

        private void SetProperty_ShieldingRow(int aValue) {
            Implementation.SetProperty_ShieldingRow(aValue);
        }

        private int GetProperty_ShieldingRow() {
            return Implementation.GetProperty_ShieldingRow();
        }

        private void SetProperty_IsBackDrill(bool aValue) {
            Implementation.SetProperty_IsBackDrill(aValue);
        }

        private bool GetProperty_IsBackDrill() {
            return Implementation.GetProperty_IsBackDrill();
        }

        private bool GetProperty_IsBottomBackDrill() {
            return Implementation.GetProperty_IsBottomBackDrill();
        }

        private bool GetProperty_IsTopBackDrill() {
            return Implementation.GetProperty_IsTopBackDrill();
        }

        private void SetProperty_SourceObject(StackObject aValue) {
            Implementation.SetProperty_SourceObject(aValue?.Implementation);
        }

        private bool GetProperty_TopBottomBackDrill() {
            return Implementation.GetProperty_TopBottomBackDrill();
        }

        private void SetProperty_TopBottomBackDrill(bool aValue) {
            Implementation.SetProperty_TopBottomBackDrill(aValue);
        }

        private RT_PCB.TViaStructureType GetProperty_ViaStructureType() {
            return Implementation.GetProperty_ViaStructureType();
        }

        private void SetProperty_ViaStructureType(RT_PCB.TViaStructureType aValue) {
            Implementation.SetProperty_ViaStructureType(aValue);
        }

        private RT_PCB.IPCB_ViaStructure GetProperty_ViaStructure() {
            return Implementation.GetProperty_ViaStructure();
        }

        private void SetProperty_ViaStructure(RT_PCB.IPCB_ViaStructure aValue) {
            Implementation.SetProperty_ViaStructure(aValue);
        }

        private int GetProperty_PatternId() {
            return Implementation.GetProperty_PatternId();
        }

        private void SetProperty_PatternId(int aValue) {
            Implementation.SetProperty_PatternId(aValue);
        }

        /// <summary>
        /// Both side layers are computed or read natively on each call and returned as layer
        /// values.
        /// </summary>
        public RT_PCB.TV7_LayerWrapper TopSideLayer() {
            return Implementation.TopSideLayer();
        }

        public RT_PCB.TV7_LayerWrapper BottomSideLayer() {
            return Implementation.BottomSideLayer();
        }

        /// <summary>
        /// The four coordinates are passed by ref. Whatever the native side writes lands in the
        /// caller's variables, and C# requires the caller to initialise them before the call.
        /// </summary>
        public bool GetState_BoundingRectangle_ForSplitPlanePouring(RT_PCB.TV7_LayerWrapper l, ref int lowX, ref int lowY, ref int highX, ref int highY) {
            return Implementation.GetState_BoundingRectangle_ForSplitPlanePouring(l, ref lowX, ref lowY, ref highX, ref highY);
        }

        public RT_PCB.TCoordRectWrapper GetState_HoleBR() {
            return Implementation.GetState_HoleBR();
        }

        public bool IsShapeStack() {
            return Implementation.IsShapeStack();
        }

        /// <summary>
        /// Calls the _IViaImplementation variant of IntersectLayer on the native interface with the
        /// layer set unchanged.
        /// </summary>
        public bool IntersectLayer(RT_PCB.IPCB_LayerSet aLayerSet) {
            return Implementation.IntersectLayer_IViaImplementation(aLayerSet);
        }

        /// <summary>
        /// checkForIntersection defaults to true. A caller that omits it gets that value fixed at
        /// the call site.
        /// </summary>
        public RT_PCB.TPlaneConnectionStyle GetState_PlaneConnectionStyleForLayer(RT_PCB.TV7_LayerWrapper aLayer, bool checkForIntersection = true) {
            return Implementation.GetState_PlaneConnectionStyleForLayer(aLayer, checkForIntersection);
        }

        public bool GetState_IsPlaneConnectionAmbiguous() {
            return Implementation.GetState_IsPlaneConnectionAmbiguous();
        }

        /// <summary>
        /// The generated pair is mapped to a managed DrillLayerPair; FindDrillLayerPair below does
        /// the same with its result.
        /// </summary>
        public DrillLayerPair GenerateDrillLayerPair() {
            return GetManagedWrapper<DrillLayerPair>(Implementation.GenerateDrillLayerPair());
        }

        public bool UseSolderMaskFromHole() {
            return Implementation.UseSolderMaskFromHole();
        }

        public void UpdateCache() {
            Implementation.UpdateCache();
        }

        public void InvalidateSizes() {
            Implementation.InvalidateSizes();
        }

        public void ValidateSizes() {
            Implementation.ValidateSizes();
        }

        public void ReValidateSizes() {
            Implementation.ReValidateSizes();
        }

        public bool IsHoleSizeValid() {
            return Implementation.IsHoleSizeValid();
        }

        public bool IsCounterHole() {
            return Implementation.IsCounterHole();
        }

        public RT_PCB.IPCB_CounterHoleParams GetCounterHoleParams() {
            return Implementation.GetCounterHoleParams();
        }

        public bool HasChanged() {
            return Implementation.HasChanged();
        }

        public bool CacheHasChanged() {
            return Implementation.CacheHasChanged();
        }

        /// <summary>
        /// The layer set is returned as the native interface, not as a wrapper.
        /// </summary>
        public RT_PCB.IPCB_LayerSet StackLayers() {
            return Implementation.StackLayers();
        }

        /// <summary>
        /// Overrides the StackObject member, so iteration requested through a base reference still
        /// reaches the via's native object. A null board is passed as null.
        /// </summary>
        public override RT_PCB.IPCB_LayerIterator StackLayerIterator(Primitive aBoard = null) {
            return Implementation.StackLayerIterator(aBoard?.Implementation);
        }

        /// <summary>
        /// Both layer tests override the base and make separate native calls. The strict form has
        /// its own native member, so the two can disagree.
        /// </summary>
        public override bool DefinedOnLayer(RT_PCB.TV7_LayerWrapper aLayer) {
            return Implementation.DefinedOnLayer(aLayer);
        }

        public override bool DefinedOnLayer_Strict(RT_PCB.TV7_LayerWrapper aLayer) {
            return Implementation.DefinedOnLayer_Strict(aLayer);
        }

        /// <summary>
        /// The geometry comes back in the common geometry types without any wrapping.
        /// </summary>
        public Melnotro.Pcb.Common.BaseGeometry.CircleType CreateCircle(RT_PCB.TV7_LayerWrapper aLayer) {
            return Implementation.CreateCircle(aLayer);
        }

        /// <summary>
        /// Both arcs are passed by ref, so the native call works directly on the caller's
        /// variables.
        /// </summary>
        public void Create2HalfArcs(RT_PCB.TV7_LayerWrapper aLayer, ref Melnotro.Pcb.Common.DistanceGeometry.TLowArc aArc1, ref Melnotro.Pcb.Common.DistanceGeometry.TLowArc aArc2) {
            Implementation.Create2HalfArcs(aLayer, ref aArc1, ref aArc2);
        }

        public Melnotro.Pcb.Common.DistanceGeometry.TLowArc CreateCircleFromHole() {
            return Implementation.CreateCircleFromHole();
        }

        public void InvalidateViaHeight() {
            Implementation.InvalidateViaHeight();
        }

        /// <summary>
        /// Overrides the StackObject member, so a recalculation requested through a base reference
        /// also reaches this via's native object.
        /// </summary>
        public override void RecalculateSplitPlaneConnections() {
            Implementation.RecalculateSplitPlaneConnections();
        }

        /// <summary>
        /// Overrides the StackObject member, so iteration requested through a base reference also
        /// goes to this via's native object.
        /// </summary>
        public override RT_PCB.IPCB_LayerIterator DefinitionLayerIterator() {
            return Implementation.DefinitionLayerIterator();
        }

        public void ClearStackSizes() {
            Implementation.ClearStackSizes();
        }

        public RT_PCB.IPCB_ViaStructure GetViaStructureReplica() {
            return Implementation.GetViaStructureReplica();
        }

        /// <summary>
        /// The container's implementation, or null, is passed on. The bool result is returned
        /// unchanged.
        /// </summary>
        public bool GetTouchingSMDPads(Container aPrims) {
            return Implementation.GetTouchingSMDPads(aPrims?.Implementation);
        }

        public bool UsePadOnPlaneLayers(RT_PCB.TV7_LayerWrapper aLayer) {
            return Implementation.UsePadOnPlaneLayers(aLayer);
        }

        public DrillLayerPair FindDrillLayerPair() {
            return GetManagedWrapper<DrillLayerPair>(Implementation.FindDrillLayerPair());
        }

        /// <summary>
        /// The view configuration is a native interface passed as is. Only the returned string list
        /// is mapped to a StringListContainer wrapper.
        /// </summary>
        public StringListContainer GetViaDisplayText(GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 viewConfig) {
            return GetManagedWrapper<StringListContainer>(Implementation.GetViaDisplayText(viewConfig));
        }

        public bool IsBlindOrBuried() {
            return Implementation.IsBlindOrBuried();
        }

        /// <summary>
        /// Board and layer pair are each reduced to their native implementations, so either may
        /// reach the native comparison as null.
        /// </summary>
        public bool LayerPairEqual(Primitive aBoard, DrillLayerPair aLayerPair) {
            return Implementation.LayerPairEqual(aBoard?.Implementation, aLayerPair?.Implementation);
        }

        /// <summary>
        /// A plain cast of the base field: null yields null, and another implementation type throws
        /// InvalidCastException when this property is read.
        /// </summary>
        internal Viaobj_intf.IViaImplementation Implementation => (Viaobj_intf.IViaImplementation)implementation;
    }
}
