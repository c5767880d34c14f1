/*
 * Adapts a StackObjectImplementation to IStackObjectImplementation: each member fetches the
 * adapted object through GetAdaptedObject and forwards to a property, an indexer or a method.
 * Objects crossing the boundary are translated both ways. Outgoing managed wrappers are unwrapped
 * to their Implementation, with a null wrapper giving null, and incoming implementations become
 * managed wrappers through BaseWrapper.GetManagedWrapper. Per-layer values use a TV7_LayerWrapper
 * as the key into the adapted object's indexed properties. The adapter holds no state of its own,
 * so call order and invariants are those of the adapted object.
 */
using PCBDataModel.Interfaces.StackObject;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using CoordPoint_intf;
using PcbCustomRelief_intf;
using PcbCustomReliefDefs;
using RT_MP;
using RT_ParameterList;
using RT_PCB;
using RT_Shape_factory;
using StackObj_intf;
using BaseImplementation_intf;
using BoardRegionObj_intf;
using CalculatedReliefDataEnumerable_intf;
using ContainedObject_intf;
using Core3;
using Datalib0_intf;
using DxpAdapters;
using LayerObj_intf;
using Layerstack_V7_intf;
using Polygon_intf;
using PolygonPour_intf;
using RegionShape_intf;
using SplitPlaneObj_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// Unlike the fill, from-to and rectangle adapters, this one does not override
    /// CreateNativeWrapper, so it uses whatever PrimitiveImplementationAdapter provides. The class
    /// is unsealed, so subclasses can supply their own.
    /// </summary>
    internal class StackObjectImplementationAdapter : PrimitiveImplementationAdapter, StackObj_intf.IStackObjectImplementation
    {
        public StackObjectImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject) {}

        /// <summary>
        /// The data-model stack object and the cache are handed back exactly as the adapted object
        /// holds them, with no unwrapping.
        /// </summary>
        public IPCBDM_StackObject GetProperty_DMStackObject()
        {
            return GetAdaptedObject<StackObjectImplementation>().DMStackObject;
        }

        public IPCB_StackCache GetProperty_Cache()
        {
            return GetAdaptedObject<StackObjectImplementation>().Cache;
        }

        public int GetProperty_BottomUnusedStub()
        {
            return GetAdaptedObject<StackObjectImplementation>().BottomUnusedStub;
        }

        public int GetProperty_TopUnusedStub()
        {
            return GetAdaptedObject<StackObjectImplementation>().TopUnusedStub;
        }

        /// <summary>
        /// The interface name HoleOversize maps onto the adapted property HoleOversized.
        /// </summary>
        public int GetProperty_HoleOversize()
        {
            return GetAdaptedObject<StackObjectImplementation>().HoleOversized;
        }

        public bool GetProperty_BackDrillSource()
        {
            return GetAdaptedObject<StackObjectImplementation>().BackDrillSource;
        }

        /// <summary>
        /// The getter unwraps the managed LayerStack, giving null if there is none. The setter goes
        /// the other way, wrapping the incoming implementation as a LayerStack before storing it.
        /// </summary>
        public ILayerStackImplementation GetProperty_LayerStack()
        {
            return GetAdaptedObject<StackObjectImplementation>().LayerStack?.Implementation;
        }

        public void SetProperty_LayerStack(ILayerStackImplementation aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().LayerStack = BaseWrapper.GetManagedWrapper<LayerStack>(aValue);
        }

        /// <summary>
        /// BoardRegion is read-only through this adapter and, like LayerStack, is unwrapped behind
        /// a null-conditional.
        /// </summary>
        public IBoardRegionImplementation GetProperty_BoardRegion()
        {
            return GetAdaptedObject<StackObjectImplementation>().BoardRegion?.Implementation;
        }

        /// <summary>
        /// The four layer getters return TV7_LayerWrapper values as they are, with no translation.
        /// </summary>
        public TV7_LayerWrapper GetProperty_TopLayer()
        {
            return GetAdaptedObject<StackObjectImplementation>().TopLayer;
        }

        public TV7_LayerWrapper GetProperty_BottomLayer()
        {
            return GetAdaptedObject<StackObjectImplementation>().BottomLayer;
        }

        public TV7_LayerWrapper GetProperty_TopSignalLayer()
        {
            return GetAdaptedObject<StackObjectImplementation>().TopSignalLayer;
        }

        public TV7_LayerWrapper GetProperty_BottomSignalLayer()
        {
            return GetAdaptedObject<StackObjectImplementation>().BottomSignalLayer;
        }

        public bool GetProperty_HasPlaneConnection()
        {
            return GetAdaptedObject<StackObjectImplementation>().HasPlaneConnection;
        }

        /// <summary>
        /// RemovedPads is returned as the adapted object's IPCB_SafeLayerToBoolean, not wrapped.
        /// </summary>
        public IPCB_SafeLayerToBoolean GetProperty_RemovedPads()
        {
            return GetAdaptedObject<StackObjectImplementation>().RemovedPads;
        }

        /// <summary>
        /// Indexed by layer: the getter reads the split plane stored under aIndex and unwraps it,
        /// giving null if the indexer yields null. The setter wraps aValue as a SplitPlane and
        /// stores it under that layer.
        /// </summary>
        public ISplitPlaneImplementation GetProperty_vSplitPlanes(TV7_LayerWrapper aIndex)
        {
            return GetAdaptedObject<StackObjectImplementation>().vSplitPlanes[aIndex]?.Implementation;
        }

        public void SetProperty_vSplitPlanes(TV7_LayerWrapper aIndex, ISplitPlaneImplementation aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().vSplitPlanes[aIndex] = BaseWrapper.GetManagedWrapper<SplitPlane>(aValue);
        }

        /// <summary>
        /// Per-layer flag read and written through the adapted object's IsHoleStraddling indexer,
        /// keyed by aIndex.
        /// </summary>
        public bool GetProperty_IsHoleStraddling(TV7_LayerWrapper aIndex)
        {
            return GetAdaptedObject<StackObjectImplementation>().IsHoleStraddling[aIndex];
        }

        public void SetProperty_IsHoleStraddling(TV7_LayerWrapper aIndex, bool aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().IsHoleStraddling[aIndex] = aValue;
        }

        /// <summary>
        /// The template link passes straight through in both directions, with no wrapping.
        /// </summary>
        public IPCB_PadViaTemplateLink GetProperty_TemplateLink()
        {
            return GetAdaptedObject<StackObjectImplementation>().TemplateLink;
        }

        public void SetProperty_TemplateLink(IPCB_PadViaTemplateLink aTemplateLink)
        {
            GetAdaptedObject<StackObjectImplementation>().TemplateLink = aTemplateLink;
        }

        /// <summary>
        /// The type and the data of a layer's thermal relief are read and written through two
        /// separate indexers, each keyed by aDataForLayer.
        /// </summary>
        public TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType(TV7_LayerWrapper aDataForLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().ThermalReliefDataType[aDataForLayer];
        }

        public void SetProperty_ThermalReliefDataType(TV7_LayerWrapper aDataForLayer, TPadViaThermalReliefDataType aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().ThermalReliefDataType[aDataForLayer] = aValue;
        }

        public TPadViaThermalReliefData GetProperty_ThermalReliefData(TV7_LayerWrapper aDataForLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().ThermalReliefData[aDataForLayer];
        }

        public void SetProperty_ThermalReliefData(TV7_LayerWrapper aDataForLayer, TPadViaThermalReliefData aReliefData)
        {
            GetAdaptedObject<StackObjectImplementation>().ThermalReliefData[aDataForLayer] = aReliefData;
        }

        public int GetProperty_ManualThermalReliefsCount()
        {
            return GetAdaptedObject<StackObjectImplementation>().ManualThermalReliefsCount;
        }

        /// <summary>
        /// The iterator is the adapted object's own, returned unchanged.
        /// </summary>
        public IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator()
        {
            return GetAdaptedObject<StackObjectImplementation>().ThermalReliefsIterator;
        }

        /// <summary>
        /// The adapted BackDrills collection is wrapped by
        /// StackObjectImplementationIEnumerableWrapper.Create to produce the
        /// IStackObjectImplementationEnumerable the interface returns.
        /// </summary>
        public IStackObjectImplementationEnumerable GetState_BackDrills()
        {
            return StackObjectImplementationIEnumerableWrapper.Create(GetAdaptedObject<StackObjectImplementation>().BackDrills);
        }

        /// <summary>
        /// Per-layer custom relief info: the getter unwraps with a null-conditional, and the setter
        /// wraps aValue as a CustomReliefInfo before storing it under aLayer.
        /// </summary>
        public ICustomReliefInfoImplementation GetProperty_CustomReliefInfo(TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().CustomReliefInfo[aLayer]?.Implementation;
        }

        public void SetProperty_CustomReliefInfo(TV7_LayerWrapper aLayer, ICustomReliefInfoImplementation aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().CustomReliefInfo[aLayer] = BaseWrapper.GetManagedWrapper<CustomReliefInfo>(aValue);
        }

        /// <summary>
        /// Writes EditCustomReliefLayer, the same property that
        /// GetProperty_FEditCustomReliefLayerDirect further down reads back.
        /// </summary>
        public void SetEditCustomReliefLayer(TV7_LayerWrapper aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().EditCustomReliefLayer = aValue;
        }

        /// <summary>
        /// Hole tolerances pass through as plain ints; this adapter applies no sign or range check.
        /// </summary>
        public int GetProperty_HolePositiveTolerance()
        {
            return GetAdaptedObject<StackObjectImplementation>().HolePositiveTolerance;
        }

        public void SetProperty_HolePositiveTolerance(int aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().HolePositiveTolerance = aValue;
        }

        public int GetProperty_HoleNegativeTolerance()
        {
            return GetAdaptedObject<StackObjectImplementation>().HoleNegativeTolerance;
        }

        public void SetProperty_HoleNegativeTolerance(int aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().HoleNegativeTolerance = aValue;
        }

        /// <summary>
        /// Reads the same EditCustomReliefLayer property that SetEditCustomReliefLayer writes.
        /// </summary>
        public TV7_LayerWrapper GetProperty_FEditCustomReliefLayerDirect()
        {
            return GetAdaptedObject<StackObjectImplementation>().EditCustomReliefLayer;
        }

        /// <summary>
        /// The propagation delay passes through as a double in both directions, with no conversion.
        /// </summary>
        public double GetProperty_FPropagationDelayDirect()
        {
            return GetAdaptedObject<StackObjectImplementation>().FPropagationDelayDirect;
        }

        public void SetProperty_FPropagationDelayDirect(double value)
        {
            GetAdaptedObject<StackObjectImplementation>().FPropagationDelayDirect = value;
        }

        /// <summary>
        /// Custom relief location data is unwrapped on read and wrapped as a
        /// LayerToCustomReliefInfo on write.
        /// </summary>
        public ILayerToCustomReliefInfoImplementation GetProperty_FCustomReliefLocationDataDirect()
        {
            return GetAdaptedObject<StackObjectImplementation>().FCustomReliefLocationDataDirect?.Implementation;
        }

        public void SetProperty_FCustomReliefLocationDataDirect(ILayerToCustomReliefInfoImplementation value)
        {
            GetAdaptedObject<StackObjectImplementation>().FCustomReliefLocationDataDirect = BaseWrapper.GetManagedWrapper<LayerToCustomReliefInfo>(value);
        }

        public TV7_LayerWrapper GetProperty_BottomBackDrillStopLayer()
        {
            return GetAdaptedObject<StackObjectImplementation>().BottomBackDrillStopLayer;
        }

        public TV7_LayerWrapper GetProperty_TopBackDrillStopLayer()
        {
            return GetAdaptedObject<StackObjectImplementation>().TopBackDrillStopLayer;
        }

        /// <summary>
        /// Plated is obtained by calling the adapted object's GetProperty_Plated method, not by
        /// reading a property.
        /// </summary>
        public bool GetProperty_Plated()
        {
            return GetAdaptedObject<StackObjectImplementation>().GetProperty_Plated();
        }

        public bool AllowEditConductorByPadEdge()
        {
            return GetAdaptedObject<StackObjectImplementation>().AllowEditConductorByPadEdge();
        }

        /// <summary>
        /// X and Y pad offsets are per-layer ints, each read and written through its own indexer
        /// keyed by l.
        /// </summary>
        public int GetProperty_XPadOffsetOnLayer(TV7_LayerWrapper l)
        {
            return GetAdaptedObject<StackObjectImplementation>().XPadOffset[l];
        }

        public int GetProperty_YPadOffsetOnLayer(TV7_LayerWrapper l)
        {
            return GetAdaptedObject<StackObjectImplementation>().YPadOffset[l];
        }

        public void SetProperty_XPadOffsetOnLayer(TV7_LayerWrapper l, int aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().XPadOffset[l] = aValue;
        }

        public void SetProperty_YPadOffsetOnLayer(TV7_LayerWrapper l, int aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().YPadOffset[l] = aValue;
        }

        public bool GetProperty_SolderMaskExpansionFromHoleEdge()
        {
            return GetAdaptedObject<StackObjectImplementation>().SolderMaskExpansionFromHoleEdge;
        }

        public void SetProperty_SolderMaskExpansionFromHoleEdge(bool aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().SolderMaskExpansionFromHoleEdge = aValue;
        }

        /// <summary>
        /// Hole size passes through unchanged in both directions; no check is made here.
        /// </summary>
        public int GetProperty_HoleSize()
        {
            return GetAdaptedObject<StackObjectImplementation>().HoleSize;
        }

        public void SetProperty_HoleSize(int aValue)
        {
            GetAdaptedObject<StackObjectImplementation>().HoleSize = aValue;
        }

        /// <summary>
        /// Both layers are handed on unchanged; the swap itself happens in the adapted object.
        /// </summary>
        public void SwapPadParametersOnLayers(TV7_LayerWrapper aTopLayer, TV7_LayerWrapper aBottomLayer)
        {
            GetAdaptedObject<StackObjectImplementation>().SwapPadParametersOnLayers(aTopLayer, aBottomLayer);
        }

        /// <summary>
        /// aSource arrives as an implementation and is wrapped as a StackObject before being handed
        /// on. aToLayer and aFromLayer are passed in that order, unchanged.
        /// </summary>
        public void UpdateParametersOnLayersFromExternalSource(TV7_LayerWrapper aToLayer, TV7_LayerWrapper aFromLayer, IStackObjectImplementation aSource)
        {
            GetAdaptedObject<StackObjectImplementation>().UpdateParametersOnLayersFromExternalSource(aToLayer, aFromLayer, BaseWrapper.GetManagedWrapper<StackObject>(aSource));
        }

        public void ReplaceGeneralLayer(TV7_LayerWrapper aLayerFrom, TV7_LayerWrapper aLayerTo)
        {
            GetAdaptedObject<StackObjectImplementation>().ReplaceGeneralLayer(aLayerFrom, aLayerTo);
        }

        /// <summary>
        /// Forwards with no arguments; any adjustment is done by the adapted object.
        /// </summary>
        public void AdjustStackObject()
        {
            GetAdaptedObject<StackObjectImplementation>().AdjustStackObject();
        }

        /// <summary>
        /// The interface method carries an _IStackObjectImplementation suffix, but it forwards to
        /// the plain GetState_Calculated_SolderMaskExpansion with maskLayer.
        /// </summary>
        public int GetState_Calculated_SolderMaskExpansion_IStackObjectImplementation(TV7_LayerWrapper maskLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().GetState_Calculated_SolderMaskExpansion(maskLayer);
        }

        /// <summary>
        /// Top and bottom tenting are two separate calculated queries, each forwarded to its own
        /// adapted method.
        /// </summary>
        public bool GetState_Calculated_IsTentingTop()
        {
            return GetAdaptedObject<StackObjectImplementation>().GetState_Calculated_IsTentingTop();
        }

        public bool GetState_Calculated_IsTentingBottom()
        {
            return GetAdaptedObject<StackObjectImplementation>().GetState_Calculated_IsTentingBottom();
        }

        /// <summary>
        /// PadConnectedOnLayer and PadConnectedOnLayerEx forward to two different adapted methods
        /// with the same layer argument.
        /// </summary>
        public bool PadConnectedOnLayer(TV7_LayerWrapper layer)
        {
            return GetAdaptedObject<StackObjectImplementation>().PadConnectedOnLayer(layer);
        }

        public bool PadConnectedOnLayerEx(TV7_LayerWrapper layer)
        {
            return GetAdaptedObject<StackObjectImplementation>().PadConnectedOnLayerEx(layer);
        }

        /// <summary>
        /// RestoreUnusedPads and RemoveUnusedPads forward separately; preserveStartEnd is passed
        /// through as given.
        /// </summary>
        public void RestoreUnusedPads()
        {
            GetAdaptedObject<StackObjectImplementation>().RestoreUnusedPads();
        }

        public void RemoveUnusedPads(bool preserveStartEnd)
        {
            GetAdaptedObject<StackObjectImplementation>().RemoveUnusedPads(preserveStartEnd);
        }

        public bool IntersectLayer(TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().IntersectLayer(aLayer);
        }

        public void StopCustomEditors()
        {
            GetAdaptedObject<StackObjectImplementation>().StopCustomEditors();
        }

        /// <summary>
        /// RemoveBackDrills, RegisterBackDrills and UnregisterBackDrills each forward to the method
        /// of the same name. Any order they require is set by the adapted object.
        /// </summary>
        public void RemoveBackDrills()
        {
            GetAdaptedObject<StackObjectImplementation>().RemoveBackDrills();
        }

        public void RegisterBackDrills()
        {
            GetAdaptedObject<StackObjectImplementation>().RegisterBackDrills();
        }

        public void UnregisterBackDrills()
        {
            GetAdaptedObject<StackObjectImplementation>().UnregisterBackDrills();
        }

        /// <summary>
        /// The target is wrapped as a StackObject before the copy, and aCopyMode passes through
        /// unchanged.
        /// </summary>
        public void CopyBackDrillsTo(IStackObjectImplementation aTargetObject, TCopyMode aCopyMode)
        {
            GetAdaptedObject<StackObjectImplementation>().CopyBackDrillsTo(BaseWrapper.GetManagedWrapper<StackObject>(aTargetObject), aCopyMode);
        }

        public void AddBackDrill(IStackObjectImplementation backDrill)
        {
            GetAdaptedObject<StackObjectImplementation>().AddBackDrill(BaseWrapper.GetManagedWrapper<StackObject>(backDrill));
        }

        /// <summary>
        /// Unlike the neighbouring back-drill members, this wraps its argument as a Primitive
        /// rather than a StackObject, matching its IPrimitiveImplementation parameter.
        /// </summary>
        public bool HasBackDrillVia(IPrimitiveImplementation backDrill)
        {
            return GetAdaptedObject<StackObjectImplementation>().HasBackDrillVia(BaseWrapper.GetManagedWrapper<Primitive>(backDrill));
        }

        public bool IsBackDrillLayer(TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().IsBackDrillLayer(aLayer);
        }

        /// <summary>
        /// aLayer is passed by ref, so the adapted method can write a layer back to the caller
        /// alongside the returned stub value.
        /// </summary>
        public int GetState_TopUnusedStub(ref TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().GetState_TopUnusedStub(ref aLayer);
        }

        public int GetState_BottomUnusedStub(ref TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().GetState_BottomUnusedStub(ref aLayer);
        }

        public bool IsBackDrillsPresent()
        {
            return GetAdaptedObject<StackObjectImplementation>().IsBackDrillsPresent();
        }

        /// <summary>
        /// The target is wrapped as a ContainedObject before the thermal relief is copied to it.
        /// </summary>
        public void CopyThermalReliefTo(IContainedObjectImplementation p)
        {
            GetAdaptedObject<StackObjectImplementation>().CopyThermalReliefTo(BaseWrapper.GetManagedWrapper<ContainedObject>(p));
        }

        public void RemoveThermalRelief(TV7_LayerWrapper aDataForLayer)
        {
            GetAdaptedObject<StackObjectImplementation>().RemoveThermalRelief(aDataForLayer);
        }

        /// <summary>
        /// Forwards with no arguments; which reliefs follow the rule is decided by the adapted
        /// object.
        /// </summary>
        public void SetAllThermalReliefsToRule()
        {
            GetAdaptedObject<StackObjectImplementation>().SetAllThermalReliefsToRule();
        }

        /// <summary>
        /// The other object is wrapped as a StackObject, and the adapted object's comparison result
        /// is returned as it is.
        /// </summary>
        public bool EqualsThermalReliefs(IStackObjectImplementation aObj)
        {
            return GetAdaptedObject<StackObjectImplementation>().EqualsThermalReliefs(BaseWrapper.GetManagedWrapper<StackObject>(aObj));
        }

        /// <summary>
        /// This and the next three members hand the caller's IParameterList on as the same
        /// reference; this adapter neither copies nor inspects it.
        /// </summary>
        public void SetThermalReliefsAsParamString(IParameterList parameters)
        {
            GetAdaptedObject<StackObjectImplementation>().SetThermalReliefsAsParamString(parameters);
        }

        public void GetThermalReliefsFromParamString(IParameterList parameters)
        {
            GetAdaptedObject<StackObjectImplementation>().GetThermalReliefsFromParamString(parameters);
        }

        public void SetPropagationDelayAsParamString(IParameterList parameters)
        {
            GetAdaptedObject<StackObjectImplementation>().SetPropagationDelayAsParamString(parameters);
        }

        public void GetPropagationDelayFromParamString(IParameterList parameters)
        {
            GetAdaptedObject<StackObjectImplementation>().GetPropagationDelayFromParamString(parameters);
        }

        /// <summary>
        /// Each mask-expansion update has an Internal counterpart. This adapter forwards each one
        /// separately and never calls one from the other.
        /// </summary>
        public void UpdateSolderMaskExpansionMode()
        {
            GetAdaptedObject<StackObjectImplementation>().UpdateSolderMaskExpansionMode();
        }

        public void UpdateSolderMaskExpansionModeInternal()
        {
            GetAdaptedObject<StackObjectImplementation>().UpdateSolderMaskExpansionModeInternal();
        }

        public void UpdatePasteMaskExpansionMode()
        {
            GetAdaptedObject<StackObjectImplementation>().UpdatePasteMaskExpansionMode();
        }

        public void UpdatePasteMaskExpansionModeInternal()
        {
            GetAdaptedObject<StackObjectImplementation>().UpdatePasteMaskExpansionModeInternal();
        }

        /// <summary>
        /// The relief count and the two presence checks are forwarded as three independent calls.
        /// </summary>
        public int CustomReliefsCount()
        {
            return GetAdaptedObject<StackObjectImplementation>().CustomReliefsCount();
        }

        public bool HasCustomReliefs()
        {
            return GetAdaptedObject<StackObjectImplementation>().HasCustomReliefs();
        }

        public bool HasAutoReliefs()
        {
            return GetAdaptedObject<StackObjectImplementation>().HasAutoReliefs();
        }

        /// <summary>
        /// The calculated relief list comes back as the adapted object's
        /// ICalculatedReliefDataEnumerable, with no wrapper.
        /// </summary>
        public ICalculatedReliefDataEnumerable GetCalculated_ReliefList(TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().GetCalculated_ReliefList(aLayer);
        }

        /// <summary>
        /// Returns the adapted method's bool and lets it fill resultRelief through ref. If the
        /// adapted method does not write it, the caller's value stays in place.
        /// </summary>
        public bool GetCalculatedReliefAtLocation(TV7_LayerWrapper aLayer, TCoordPointWrapper aLocation, ref TCalculatedReliefData resultRelief)
        {
            return GetAdaptedObject<StackObjectImplementation>().GetCalculatedReliefAtLocation(aLayer, aLocation, ref resultRelief);
        }

        public void EditCustomReliefOnLayer(TV7_LayerWrapper aLayer)
        {
            GetAdaptedObject<StackObjectImplementation>().EditCustomReliefOnLayer(aLayer);
        }

        public void ExportCustomReliefToParameters(IParameterList aParameters)
        {
            GetAdaptedObject<StackObjectImplementation>().ExportCustomReliefToParameters(aParameters);
        }

        public void ImportCustomReliefFromParameters(IParameterList aParameters)
        {
            GetAdaptedObject<StackObjectImplementation>().ImportCustomReliefFromParameters(aParameters);
        }

        public IPCB_RegionShape GetShapeForCustomRelief(TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().GetShapeForCustomRelief(aLayer);
        }

        public void ClearCustomRelief(TV7_LayerWrapper aLayer)
        {
            GetAdaptedObject<StackObjectImplementation>().ClearCustomRelief(aLayer);
        }

        /// <summary>
        /// AddCustomReliefAt and RemoveCustomReliefAt locate a relief by shape and point.
        /// AddCustomRelief and RemoveCustomRelief below take an edge index and a double parameter
        /// instead. All four pass their arguments on unchanged.
        /// </summary>
        public void AddCustomReliefAt(TV7_LayerWrapper aLayer, IPCB_RegionShape aShape, TCoordPointWrapper aLocation)
        {
            GetAdaptedObject<StackObjectImplementation>().AddCustomReliefAt(aLayer, aShape, aLocation);
        }

        public void RemoveCustomReliefAt(TV7_LayerWrapper aLayer, IPCB_RegionShape aShape, TCoordPointWrapper aLocation)
        {
            GetAdaptedObject<StackObjectImplementation>().RemoveCustomReliefAt(aLayer, aShape, aLocation);
        }

        public void AddCustomRelief(TV7_LayerWrapper aLayer, int aEdgeIndex, double aParameter)
        {
            GetAdaptedObject<StackObjectImplementation>().AddCustomRelief(aLayer, aEdgeIndex, aParameter);
        }

        public void RemoveCustomRelief(TV7_LayerWrapper aLayer, int aEdgeIndex, double aParameter)
        {
            GetAdaptedObject<StackObjectImplementation>().RemoveCustomRelief(aLayer, aEdgeIndex, aParameter);
        }

        /// <summary>
        /// Returns the layer the adapted object maps aLayer to, as it is.
        /// </summary>
        public TV7_LayerWrapper MapToStackLayer(TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().MapToStackLayer(aLayer);
        }

        public bool HasLayerConnectionEx(TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<StackObjectImplementation>().HasLayerConnectionEx(aLayer);
        }

        /// <summary>
        /// InvalidateCache and ResetCache forward to two different adapted methods. Which one a
        /// caller needs depends on the adapted object's rules.
        /// </summary>
        public void InvalidateCache()
        {
            GetAdaptedObject<StackObjectImplementation>().InvalidateCache();
        }

        public void ResetCache()
        {
            GetAdaptedObject<StackObjectImplementation>().ResetCache();
        }
    }
}
