/*
 * Lets callers that hold Viaobj_intf.IViaImplementation work with a managed ViaImplementation.
 * Every member fetches the adapted object as ViaImplementation and forwards a method call, a
 * property access or an indexed per-layer access. Interface-typed arguments such as boards, old
 * vias, groups, containers, drill layer pairs and source objects are turned into managed wrappers
 * with BaseWrapper.GetManagedWrapper. Managed object results go back out through Implementation,
 * and null passes through. A native layer callback is wrapped by
 * LayerProcWrapper.GetManagedCallback before ForEachStackLayer sees it. The class has no fields,
 * so all state lives in the adapted object and the StackObjectImplementationAdapter base.
 */
using System;


using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Primitives;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// Sealed adapter for vias built on the stack-object adapter. Per-layer members take an
    /// RT_PCB.TV7_LayerWrapper as their index, and scalar members are direct passthroughs.
    /// </summary>
    internal sealed class ViaImplementationAdapter : StackObjectImplementationAdapter,
        Viaobj_intf.IViaImplementation
    {
        public ViaImplementationAdapter(BaseImplementation adaptedObject)
            : base(adaptedObject)
        {
        }

        /// <summary>
        /// Overrides the base factory call so the native side gets a via wrapper bound to this
        /// adapter.
        /// </summary>
        protected override nint CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateViaWrapper(this);
        }

        public void ForEachStackLayer(bool aSkipEndingLayers, Viaobj_intf.ILayerProc aProc)
        {
            // aProc is an interface callback. Turning it into a managed callback lets
            // ViaImplementation invoke it from managed code for each layer it visits.
            // aSkipEndingLayers is forwarded unchanged, so which layers count as ending layers is
            // decided by the implementation.
            this.GetAdaptedObject<ViaImplementation>().ForEachStackLayer(aSkipEndingLayers,
                LayerProcWrapper.GetManagedCallback(aProc));
        }

        public void AddToStackedViaCache(Datalib0_intf.IPrimitiveImplementation aBoard)
        {
            // Although the parameter is named aBoard, it is typed as a primitive interface and
            // converted to a managed Primitive.
            this.GetAdaptedObject<ViaImplementation>().AddToStackedViaCache(BaseWrapper.GetManagedWrapper<Primitive>(aBoard));
        }

        public void CheckUpdateSkipViaPads(Viaobj_intf.IViaImplementation aOldVia)
        {
            // The old via is converted to a managed Via wrapper so the implementation receives two
            // managed vias.
            this.GetAdaptedObject<ViaImplementation>().CheckUpdateSkipViaPads(BaseWrapper.GetManagedWrapper<Via>(aOldVia));
        }

        public RT_PCB.TPadMode GetProperty_Mode()
        {
            return this.GetAdaptedObject<ViaImplementation>().Mode;
        }

        public void SetProperty_Mode(RT_PCB.TPadMode aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().Mode = aValue;
        }

        /// <summary>
        /// DMVia is returned as is, with no Implementation conversion, unlike the other
        /// object-valued getters in this class.
        /// </summary>
        public PCBDataModel.Interfaces.Via.IPCBDM_Via GetProperty_DMVia()
        {
            return this.GetAdaptedObject<ViaImplementation>().DMVia;
        }

        public bool GetProperty_IsConnectedToPlane(RT_PCB.TV7_LayerWrapper aIndex)
        {
            // The per-layer getter/setter pairs index the implementation's indexers with the layer
            // wrapper as the key. No check on the layer value is made in this adapter.
            return this.GetAdaptedObject<ViaImplementation>().IsConnectedToPlane[aIndex];
        }

        public void SetProperty_IsConnectedToPlane(RT_PCB.TV7_LayerWrapper aIndex, bool aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().IsConnectedToPlane[aIndex] = aValue;
        }

        public LayerObj_intf.ILayerObjectImplementation GetProperty_StartLayer()
        {
            // The null-conditional returns null when StartLayer is unset, and otherwise returns
            // its layer-object interface. StopLayer below behaves the same way.
            return this.GetAdaptedObject<ViaImplementation>().StartLayer?.Implementation;
        }

        public LayerObj_intf.ILayerObjectImplementation GetProperty_StopLayer()
        {
            return this.GetAdaptedObject<ViaImplementation>().StopLayer?.Implementation;
        }

        public int GetProperty_StackSize(RT_PCB.TV7_LayerWrapper aIndex)
        {
            return this.GetAdaptedObject<ViaImplementation>().StackSize[aIndex];
        }

        public RT_PCB.TV7_LayerWrapper GetProperty_vLowLayer()
        {
            // vLowLayer and vHighLayer are returned as layer-wrapper values directly, not through
            // Implementation.
            return this.GetAdaptedObject<ViaImplementation>().vLowLayer;
        }

        public RT_PCB.TV7_LayerWrapper GetProperty_vHighLayer()
        {
            return this.GetAdaptedObject<ViaImplementation>().vHighLayer;
        }

        public ushort GetProperty_MultiLayerHighBits()
        {
            // A ushort passthrough with no masking or conversion in this adapter.
            return this.GetAdaptedObject<ViaImplementation>().MultiLayerHighBits;
        }

        public void SetProperty_StackSize(RT_PCB.TV7_LayerWrapper aIndex, int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().StackSize[aIndex] = aValue;
        }

        public void SetProperty_vLowLayer(RT_PCB.TV7_LayerWrapper aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().vLowLayer = aValue;
        }

        public void SetProperty_vHighLayer(RT_PCB.TV7_LayerWrapper aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().vHighLayer = aValue;
        }

        public void SetProperty_MultiLayerHighBits(ushort aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().MultiLayerHighBits = aValue;
        }

        public RT_PCB.TShape GetProperty_ShapeOnLayer(RT_PCB.TV7_LayerWrapper aIndex)
        {
            // ShapeOnLayer is read-only in this adapter, because no setter is exposed for it.
            return this.GetAdaptedObject<ViaImplementation>().ShapeOnLayer[aIndex];
        }

        public void SetProperty_BotSize(int aValue)
        {
            // The three size setters come before their getters, and each maps one-to-one onto
            // BotSize, MidSize or TopSize.
            this.GetAdaptedObject<ViaImplementation>().BotSize = aValue;
        }

        public void SetProperty_MidSize(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().MidSize = aValue;
        }

        public void SetProperty_TopSize(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().TopSize = aValue;
        }

        public int GetProperty_BotSize()
        {
            return this.GetAdaptedObject<ViaImplementation>().BotSize;
        }

        public int GetProperty_MidSize()
        {
            return this.GetAdaptedObject<ViaImplementation>().MidSize;
        }

        public int GetProperty_TopSize()
        {
            return this.GetAdaptedObject<ViaImplementation>().TopSize;
        }

        public int GetProperty_HolePositiveTolerance_IViaImplementation()
        {
            // The suffixed names map to the plain HolePositiveTolerance and HoleNegativeTolerance
            // properties of the implementation.
            return this.GetAdaptedObject<ViaImplementation>().HolePositiveTolerance;
        }

        public void SetProperty_HolePositiveTolerance_IViaImplementation(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().HolePositiveTolerance = aValue;
        }

        public int GetProperty_HoleNegativeTolerance_IViaImplementation()
        {
            return this.GetAdaptedObject<ViaImplementation>().HoleNegativeTolerance;
        }

        public void SetProperty_HoleNegativeTolerance_IViaImplementation(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().HoleNegativeTolerance = aValue;
        }

        public RT_PCB.TDrillLayerPairType GetState_DrillLayerPairType()
        {
            // Although it uses the GetState_/SetState_ prefix, this maps onto the
            // DrillLayerPairType property rather than a method.
            return this.GetAdaptedObject<ViaImplementation>().DrillLayerPairType;
        }

        public void SetState_DrillLayerPairType(RT_PCB.TDrillLayerPairType aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().DrillLayerPairType = aValue;
        }

        public int GetState_Height()
        {
            // Unlike the property passthroughs, the height values come from methods on the
            // implementation.
            return this.GetAdaptedObject<ViaImplementation>().GetState_Height();
        }

        public int GetState_Height_For_List(Datalib0_intf.IGroupImplementation list)
        {
            // The group interface is converted to a managed Group before the height for that list
            // is computed.
            return this.GetAdaptedObject<ViaImplementation>().GetState_Height_For_List(
                BaseWrapper.GetManagedWrapper<Group>(list));
        }

        public int GetState_FullViaHeight()
        {
            return this.GetAdaptedObject<ViaImplementation>().GetState_FullViaHeight();
        }

        public double GetState_Delay()
        {
            // The delay is returned as a double, while the heights above are ints.
            return this.GetAdaptedObject<ViaImplementation>().GetState_Delay();
        }

        public int GetProperty_MaxSize()
        {
            // The four MaxSize variants are separate properties, and each has its own getter and
            // setter below.
            return this.GetAdaptedObject<ViaImplementation>().MaxSize;
        }

        public int GetProperty_MaxSizeSignalLayers()
        {
            return this.GetAdaptedObject<ViaImplementation>().MaxSizeSignalLayers;
        }

        public int GetProperty_MaxSizeNoHole()
        {
            return this.GetAdaptedObject<ViaImplementation>().MaxSizeNoHole;
        }

        public int GetProperty_MaxSizeInternalPlanes()
        {
            return this.GetAdaptedObject<ViaImplementation>().MaxSizeInternalPlanes;
        }

        public void SetProperty_MaxSize(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().MaxSize = aValue;
        }

        public void SetProperty_MaxSizeSignalLayers(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().MaxSizeSignalLayers = aValue;
        }

        public void SetProperty_MaxSizeNoHole(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().MaxSizeNoHole = aValue;
        }

        public void SetProperty_MaxSizeInternalPlanes(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().MaxSizeInternalPlanes = aValue;
        }

        public int GetProperty_SizeOnLayer(RT_PCB.TV7_LayerWrapper aIndex)
        {
            // Indexed by layer like StackSize and forwarded both ways without change.
            return this.GetAdaptedObject<ViaImplementation>().SizeOnLayer[aIndex];
        }

        public void SetProperty_SizeOnLayer(RT_PCB.TV7_LayerWrapper aIndex, int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().SizeOnLayer[aIndex] = aValue;
        }

        public StackObj_intf.IStackObjectImplementation GetProperty_SourceObject()
        {
            // Returns null when no source object is set. SetProperty_SourceObject converts the
            // interface back with GetManagedWrapper<StackObject>, so a round trip goes through
            // both conversions.
            return this.GetAdaptedObject<ViaImplementation>().SourceObject?.Implementation;
        }

        public bool GetProperty_SizesValid()
        {
            // The SizesValid flag and the InvalidateSizes, ValidateSizes and ReValidateSizes
            // methods are each forwarded on their own, and this adapter keeps no link between
            // them.
            return this.GetAdaptedObject<ViaImplementation>().SizesValid;
        }

        public void SetProperty_SizesValid(bool aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().SizesValid = aValue;
        }

        public RT_PCB.TV7_LayerWrapper TopSideLayer()
        {
            return this.GetAdaptedObject<ViaImplementation>().TopSideLayer();
        }

        public RT_PCB.TV7_LayerWrapper BottomSideLayer()
        {
            return this.GetAdaptedObject<ViaImplementation>().BottomSideLayer();
        }

        public bool GetState_BoundingRectangle_ForSplitPlanePouring(RT_PCB.TV7_LayerWrapper l, ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            // The four bounds are passed by ref so the implementation's results reach the caller.
            // The bool result is returned as is.
            return this.GetAdaptedObject<ViaImplementation>().GetState_BoundingRectangle_ForSplitPlanePouring(l, ref lowX, ref lowY, ref highX, ref highY);
        }

        public RT_PCB.TCoordRectWrapper GetState_HoleBR()
        {
            return this.GetAdaptedObject<ViaImplementation>().GetState_HoleBR();
        }

        public bool IsShapeStack()
        {
            return this.GetAdaptedObject<ViaImplementation>().IsShapeStack();
        }

        public bool IntersectLayer_IViaImplementation(RT_PCB.IPCB_LayerSet aLayerSet)
        {
            // Forwards to IntersectLayer. The suffix exists only on the adapter side, and the
            // layer set passes through without conversion.
            return this.GetAdaptedObject<ViaImplementation>().IntersectLayer(aLayerSet);
        }

        public RT_PCB.TPlaneConnectionStyle GetState_PlaneConnectionStyleForLayer(RT_PCB.TV7_LayerWrapper aLayer, bool checkForIntersection)
        {
            // checkForIntersection is forwarded unchanged, so the two modes differ only inside the
            // implementation.
            return this.GetAdaptedObject<ViaImplementation>().GetState_PlaneConnectionStyleForLayer(aLayer, checkForIntersection);
        }

        public bool GetState_IsPlaneConnectionAmbiguous()
        {
            return this.GetAdaptedObject<ViaImplementation>().GetState_IsPlaneConnectionAmbiguous();
        }

        public LayerObj_intf.IDrillLayerPairImplementation GenerateDrillLayerPair()
        {
            // The generated pair may be null, and the null-conditional then returns null.
            // Otherwise the caller gets the pair's interface.
            return this.GetAdaptedObject<ViaImplementation>().GenerateDrillLayerPair()?.Implementation;
        }

        public bool UseSolderMaskFromHole()
        {
            return this.GetAdaptedObject<ViaImplementation>().UseSolderMaskFromHole();
        }

        public void UpdateCache()
        {
            // Cache and size maintenance calls forward with no arguments and no extra steps in
            // this adapter.
            this.GetAdaptedObject<ViaImplementation>().UpdateCache();
        }

        public void InvalidateSizes()
        {
            this.GetAdaptedObject<ViaImplementation>().InvalidateSizes();
        }

        public void ValidateSizes()
        {
            this.GetAdaptedObject<ViaImplementation>().ValidateSizes();
        }

        public void ReValidateSizes()
        {
            this.GetAdaptedObject<ViaImplementation>().ReValidateSizes();
        }

        public bool IsHoleSizeValid()
        {
            return this.GetAdaptedObject<ViaImplementation>().IsHoleSizeValid();
        }

        public bool IsCounterHole()
        {
            return this.GetAdaptedObject<ViaImplementation>().IsCounterHole();
        }

        public RT_PCB.IPCB_CounterHoleParams GetCounterHoleParams()
        {
            // The counter-hole parameters are returned as the interface the implementation
            // provides, with no conversion.
            return this.GetAdaptedObject<ViaImplementation>().GetCounterHoleParams();
        }

        public bool HasChanged()
        {
            // HasChanged and CacheHasChanged are separate queries, and each returns the
            // implementation's bool as is.
            return this.GetAdaptedObject<ViaImplementation>().HasChanged();
        }

        public bool CacheHasChanged()
        {
            return this.GetAdaptedObject<ViaImplementation>().CacheHasChanged();
        }

        public RT_PCB.IPCB_LayerSet StackLayers()
        {
            return this.GetAdaptedObject<ViaImplementation>().StackLayers();
        }

        public RT_PCB.IPCB_LayerIterator StackLayerIterator(Datalib0_intf.IPrimitiveImplementation aBoard)
        {
            // The board interface becomes a managed Primitive for the iterator, whereas
            // StackLayers above takes no argument.
            return this.GetAdaptedObject<ViaImplementation>().StackLayerIterator(BaseWrapper.GetManagedWrapper<Primitive>(aBoard));
        }

        public bool DefinedOnLayer(RT_PCB.TV7_LayerWrapper aLayer)
        {
            // DefinedOnLayer and DefinedOnLayer_Strict forward to separate implementation methods
            // with the same layer argument.
            return this.GetAdaptedObject<ViaImplementation>().DefinedOnLayer(aLayer);
        }

        public bool DefinedOnLayer_Strict(RT_PCB.TV7_LayerWrapper aLayer)
        {
            return this.GetAdaptedObject<ViaImplementation>().DefinedOnLayer_Strict(aLayer);
        }

        public Melnotro.Pcb.Common.BaseGeometry.CircleType CreateCircle(RT_PCB.TV7_LayerWrapper aLayer)
        {
            return this.GetAdaptedObject<ViaImplementation>().CreateCircle(aLayer);
        }

        public void Create2HalfArcs(RT_PCB.TV7_LayerWrapper aLayer, ref Melnotro.Pcb.Common.DistanceGeometry.TLowArc aArc1, ref Melnotro.Pcb.Common.DistanceGeometry.TLowArc aArc2)
        {
            // Both arcs are passed by ref, so the caller receives the two halves the
            // implementation writes.
            this.GetAdaptedObject<ViaImplementation>().Create2HalfArcs(aLayer, ref aArc1, ref aArc2);
        }

        public Melnotro.Pcb.Common.DistanceGeometry.TLowArc CreateCircleFromHole()
        {
            // Builds the arc from the hole, with no layer argument, unlike CreateCircle above.
            return this.GetAdaptedObject<ViaImplementation>().CreateCircleFromHole();
        }

        public void InvalidateViaHeight()
        {
            this.GetAdaptedObject<ViaImplementation>().InvalidateViaHeight();
        }

        public int GetProperty_Size()
        {
            // Size is a single int property, apart from the per-layer SizeOnLayer.
            return this.GetAdaptedObject<ViaImplementation>().Size;
        }

        public void SetProperty_Size(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().Size = aValue;
        }

        public void SetProperty_ShieldingRow(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().ShieldingRow = aValue;
        }

        public int GetProperty_ShieldingRow()
        {
            return this.GetAdaptedObject<ViaImplementation>().ShieldingRow;
        }

        public void SetProperty_IsBackDrill(bool aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().IsBackDrill = aValue;
        }

        public bool GetProperty_IsBackDrill()
        {
            // IsBottomBackDrill and IsTopBackDrill below are only readable here, while IsBackDrill
            // and TopBottomBackDrill also have setters.
            return this.GetAdaptedObject<ViaImplementation>().IsBackDrill;
        }

        public bool GetProperty_IsBottomBackDrill()
        {
            return this.GetAdaptedObject<ViaImplementation>().IsBottomBackDrill;
        }

        public bool GetProperty_IsTopBackDrill()
        {
            return this.GetAdaptedObject<ViaImplementation>().IsTopBackDrill;
        }

        public void SetProperty_SourceObject(StackObj_intf.IStackObjectImplementation aValue)
        {
            // Converts the incoming interface to a managed StackObject before it is stored.
            this.GetAdaptedObject<ViaImplementation>().SourceObject = BaseWrapper.GetManagedWrapper<StackObject>(aValue);
        }

        public bool GetProperty_TopBottomBackDrill()
        {
            return this.GetAdaptedObject<ViaImplementation>().TopBottomBackDrill;
        }

        public void SetProperty_TopBottomBackDrill(bool aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().TopBottomBackDrill = aValue;
        }

        public RT_PCB.TViaStructureType GetProperty_ViaStructureType()
        {
            return this.GetAdaptedObject<ViaImplementation>().ViaStructureType;
        }

        public void SetProperty_ViaStructureType(RT_PCB.TViaStructureType aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().ViaStructureType = aValue;
        }

        public RT_PCB.IPCB_ViaStructure GetProperty_ViaStructure()
        {
            // The via structure travels as an RT_PCB interface with no wrapper conversion.
            // GetViaStructureReplica further down returns the same interface type.
            return this.GetAdaptedObject<ViaImplementation>().ViaStructure;
        }

        public void SetProperty_ViaStructure(RT_PCB.IPCB_ViaStructure aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().ViaStructure = aValue;
        }

        public int GetProperty_PatternId()
        {
            return this.GetAdaptedObject<ViaImplementation>().PatternId;
        }

        public void SetProperty_PatternId(int aValue)
        {
            this.GetAdaptedObject<ViaImplementation>().PatternId = aValue;
        }

        public bool IsBlindOrBuried()
        {
            return this.GetAdaptedObject<ViaImplementation>().IsBlindOrBuried();
        }

        public void RecalculateSplitPlaneConnections()
        {
            this.GetAdaptedObject<ViaImplementation>().RecalculateSplitPlaneConnections();
        }

        public RT_PCB.IPCB_LayerIterator DefinitionLayerIterator()
        {
            // Takes no board argument, unlike StackLayerIterator.
            return this.GetAdaptedObject<ViaImplementation>().DefinitionLayerIterator();
        }

        public void ClearStackSizes()
        {
            this.GetAdaptedObject<ViaImplementation>().ClearStackSizes();
        }

        public RT_PCB.IPCB_ViaStructure GetViaStructureReplica()
        {
            return this.GetAdaptedObject<ViaImplementation>().GetViaStructureReplica();
        }

        public bool GetTouchingSMDPads(AbstractContainer_intf.IContainerImplementation aPrims)
        {
            // The container interface is converted to a managed Container before the query runs.
            return this.GetAdaptedObject<ViaImplementation>().GetTouchingSMDPads(BaseWrapper.GetManagedWrapper<Container>(aPrims));
        }

        public bool UsePadOnPlaneLayers(RT_PCB.TV7_LayerWrapper aLayer)
        {
            return this.GetAdaptedObject<ViaImplementation>().UsePadOnPlaneLayers(aLayer);
        }

        public LayerObj_intf.IDrillLayerPairImplementation FindDrillLayerPair()
        {
            // Returns null when no matching pair is found, because the null-conditional skips
            // Implementation.
            return this.GetAdaptedObject<ViaImplementation>().FindDrillLayerPair()?.Implementation;
        }

        public StringListContainer_intf.IStringListContainerImplementation GetViaDisplayText(
            GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 viewConfig)
        {
            // The view configuration is passed as given. The returned string list is exposed
            // through Implementation, or null if there is none.
            return this.GetAdaptedObject<ViaImplementation>().GetViaDisplayText(viewConfig)?.Implementation;
        }

        public bool LayerPairEqual(Datalib0_intf.IPrimitiveImplementation aBoard,
            LayerObj_intf.IDrillLayerPairImplementation aLayerPair)
        {
            // Two arguments are converted, the primitive to Primitive and the drill layer pair to
            // DrillLayerPair, before the comparison.
            return this.GetAdaptedObject<ViaImplementation>().LayerPairEqual(BaseWrapper.GetManagedWrapper<Primitive>(aBoard), BaseWrapper.GetManagedWrapper<DrillLayerPair>(aLayerPair));
        }
    }
}
