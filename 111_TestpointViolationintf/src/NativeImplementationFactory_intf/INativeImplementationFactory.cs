/*
 * Declares one IUnknown-based COM interface that acts as a single entry point for creating
 * objects, each method handing back an object typed as one of a long list of implementation
 * interfaces. Of the 421 methods, 417 take a single pointer-sized IntPtr. One takes an
 * RT_PCB.IPCB_Net interface, and three take no arguments at all. The methods share no state
 * through this declaration and need no call order. Their declaration order does fix each method's
 * vtable slot, so native callers depend on that exact sequence and on the interface GUID. The
 * using directives only bring the namespaces of the return types into scope.
 */
using System;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using Trackobj_intf;
using Arcobj_intf;
using Fillobj_intf;
using Textobj_intf;
using EmbeddedBoardobj_intf;
using RectObj_intf;
using SplitPlaneObj_intf;
using PolyRegionObj_intf;
using Fromtobj_intf;
using BoardRegionObj_intf;
using ComponentBodyObj_intf;
using Polyobj_intf;
using BoardOutlineObj_intf;
using BendingLineObj_intf;
using SplitPolyLineAbstractObj_intf;
using TilePolyRegionObj_intf;
using BrokenNetAnalyzer.Primitives_intf;
using Connobj_intf;
using PinPairs_intf;
using DifferentialPairObj_intf;
using ClipBoardObj_intf;
using Coordobj_intf;
using Complib_intf;
using PrimitiveCounter_intf;
using BoardFabInfo_intf;
using Embedobj_intf;
using NonIntrusiveGroupObj_intf;
using ViaClusterObj_intf;
using Boardobj_intf;
using PositiveMaskObj_intf;
using SheetObj_intf;
using AdditionalPrimitive3DInformation_intf;
using Dimenobj_intf;
using GenericViolation_intf;
using ClearanceViolation_intf;
using BaseCustomDrawViolation_intf;
using UnpouredPolygonViolation_intf;
using NetAntennaViolation_intf;
using MinimumWidthViolation_intf;
using SI_MaxOvershootRiseViolation_intf;
using SI_MaxSignalBaseValueViolation_intf;
using SI_MaxSlopeRisingEdgeViolation_intf;
using SI_MaxUndershootFallViolation_intf;
using SI_MaxUndershootRiseViolation_intf;
using SI_MinSignalTopValueViolation_intf;
using StarvedThermalViolation_intf;
using WirebondLengthViolation_intf;
using MatchedNetLengthsViolation_intf;
using MaximumViaCountViolation_intf;
using MaxMinLengthViolation_intf;
using RoomConfinementViolation_intf;
using RoutingNeckDownViolation_intf;
using SI_MaxMinImpedanceViolation_intf;
using SI_MaxOvershootFallViolation_intf;
using TestpointViolation_intf;
using PermittedLayersViolation_intf;
using RoutingLayersViolation_intf;
using HoleToHoleViolation_intf;
using MinimumAnnularRingViolation_intf;
using MinSolderMaskSliverViolation_intf;
using SilkToSolderMaskClearanceViolation_intf;
using SMDToCornerViolation_intf;
using WirebondMarginViolation_intf;
using WirebondWireToWireViolation_intf;
using ZAxisClearanceViolation_intf;
using UnconnectedPinViolation_intf;
using AcuteAngleViolation_intf;
using BackdrillViolation_intf;
using BoardOutlineClearanceViolation_intf;
using CreepageViolation_intf;
using MaxMinComponentHeightViolation_intf;
using ReturnPathViolation_intf;
using RoutingTopologyViolation_intf;
using RoutingViaStyleViolation_intf;
using ShortCircuitViolation_intf;
using SMDPADEntryViolation_intf;
using DaisyChainStubViolation_intf;
using LayerPairsViolation_intf;
using MaxMinHoleSizeViolation_intf;
using ParallelSegmentViolation_intf;
using DifferentialPairsViolation_intf;
using SilkToSilkClearanceViolation_intf;
using SMDNeckDownViolation_intf;
using SMDToPlaneViolation_intf;
using ViaUnderSMDViolation_intf;
using BrokenNetViolation_intf;
using BrokenSplitPlaneViolation_intf;
using ComponentClearanceViolation_intf;
using SI_FlightTimeFallingEdgeViolation_intf;
using SI_FlightTimeRisingEdgeViolation_intf;
using SI_MaxSlopeFallingEdgeViolation_intf;
using LayerObj_intf;
using Compobj_intf;
using Netobj_intf;
using Padobj_intf;
using Viaobj_intf;
using ViaStyleParams_intf;
using Model_intf;
using PolygonalShapeObj_intf;
using CustomShapeDonutParameters_intf;
using CustomShapeInfo_intf;
using CustomShapeRectParameters_intf;
using AbstractAccordionObject_intf;
using AccordionObject_intf;
using AccordionObjectDiffPair_intf;
using FakeAccordion_intf;
using SmartUnionObject_intf;
using AccordionTunableObjectDiffPair_intf;
using SmartUnionCustomTableObject_intf;
using DrillTableObject_intf;
using AccordionTunableObject_intf;
using LayerStackTableObject_intf;
using ReuseBlock_intf;
using MultilineTextObject_intf;
using MetaDataSmartUnion_intf;
using ViaShielding_intf;
using ViaStitching_intf;
using RectangleToolObject_intf;
using ViaShielding_Options_intf;
using ViaStitching_Options_intf;
using Rule_ShortCircuit_intf;
using Rule_MaxMinWidth_intf;
using Rule_ComponentClearance_intf;
using Rule_MatchedNetLengths_intf;
using Rule_RoutingTopology_intf;
using Rule_RoutingViaStyle_intf;
using Rule_PowerPlaneConnectStyle_intf;
using Rule_PowerPlaneClearance_intf;
using Rule_PasteMaskExpansion_intf;
using Rule_SolderMaskExpansion_intf;
using Rule_PolygonConnectStyle_intf;
using ClearanceRuleWrapper_intf;
using Rule_FanoutControl_intf;
using Rule_MaxMinLength_intf;
using Rule_Confinement_intf;
using Rule_BrokenNet_intf;
using Rule_ComponentRotations_intf;
using Rule_FlightTimeRisingEdge_intf;
using Rule_MaxMinHoleSize_intf;
using Rule_MaxSignalBaseValue_intf;
using Rule_MaxUndershootFall_intf;
using Rule_MinimumSolderMaskSliver_intf;
using Rule_NetsToIgnore_intf;
using Rule_AcuteAngle_intf;
using Rule_BackDrilling_intf;
using Rule_PermittedLayers_intf;
using Rule_RoutingPriority_intf;
using Rule_SMDToCorner_intf;
using Rule_HoleToHoleClearance_intf;
using Rule_MinimumAnnularRing_intf;
using Rule_SilkToSolderMaskClearance_intf;
using Rule_SMDNeckDown_intf;
using Rule_SMDToPlane_intf;
using Rule_Creepage_intf;
using Rule_MaxMinHeight_intf;
using Rule_ParallelSegment_intf;
using Rule_RoutingNeckDown_intf;
using Rule_SilkToSilkClearance_intf;
using Rule_MaximumViaCount_intf;
using Rule_SMDPADEntry_intf;
using Rule_ViasUnderSMD_intf;
using Rule_Wirebond_intf;
using Rule_ZAxisClearance_intf;
using Rule_MaxMinImpedance_intf;
using Rule_MaxOvershootFall_intf;
using Rule_MaxSlopeFallingEdge_intf;
using Rule_MaxUndershootRise_intf;
using Rule_MinSignalTopValue_intf;
using Rule_DaisyChainStubLength_intf;
using Rule_RoutingCornerStyle_intf;
using Rule_SignalStimulus_intf;
using Rule_SupplyNets_intf;
using Rule_UnconnectedPin_intf;
using Rule_FlightTimeFallingEdge_intf;
using Rule_LayerPairs_intf;
using Rule_MaxOvershootRise_intf;
using Rule_MaxSlopeRisingEdge_intf;
using Rule_NetAntennae_intf;
using Rule_ReturnPath_intf;
using Rule_RoutingLayers_intf;
using Rule_SilkToBoardRegionClearance_intf;
using Rule_UnpouredPolygon_intf;
using Rule_DifferentialPairs_intf;
using Rule_Clearance_intf;
using Rule_BoardOutlineClearance_intf;
using Rule_ClearanceGapByLayer_intf;
using Rule_ClearanceMatrix_intf;
using Rule_TestPointUsage_intf;
using Rule_TestpointStyle_intf;
using ClearanceMatrixInfrastructure_intf;
using WirebondObj_intf;
using WirebondTemplate_intf;
using WireLoopJedec_intf;
using BucketListContainer_intf;
using FTreeContainer_intf;
using ListContainer_intf;
using PCBDMSupport.SafeContainerWrapper_intf;
using StringListContainer_intf;
using QuadTreeContainer_intf;
using STreeContainer_intf;
using ObjectClassHash_intf;
using LayerHashWrapper_intf;
using PinPairsManager_intf;
using UnionManager_intf;
using AdditionalBoardRoutingInformation_intf;
using SmartUnionManager_intf;
using PCBSimulation_intf;
using BoardRegionsManager_intf;
using TSelectedObjectsClass_intf;
using HighlightManager_intf;
using ViewManager_intf;
using SpecialSpatialWarehouse_intf;
using PositiveSolderMask_intf;
using SelectionHistory_intf;
using SelectionMemory_intf;
using DrillManager_intf;
using PrintedElectronics.Classes_intf;
using PlaneManager_intf;
using ProjectVariants_intf;
using ExpressionScriptVariables_intf;
using ImpedanceCalculation_intf;
using PcbCustomRelief_intf;
using ConnectivityGraph_intf;
using AxisObj_intf;
using DiePadBondInfo_intf;
using CursorSnapOptions_intf;
using ElectricalCalculation_intf;
using ExpressionManagerObj_intf;
using BoardLayerSets_intf;
using ViaTypeSupport.ViaManager_intf;
using GridManager_intf;
using GridsNGuides_intf;
using AutoRouteGuide_intf;
using PCBInterfaces;
using DatamodelCompatibility_intf;
using ViolationReport_intf;
using PCB.UnionManager_intf;
using ThickDiffPairTrackObj_intf;
using System.Runtime.InteropServices;

namespace NativeImplementationFactory_intf
{
    /// <summary>
    /// The GUID is the IID that a QueryInterface call must ask for to obtain this interface.
    /// InterfaceIsIUnknown gives a vtable holding only the three IUnknown entries followed by these
    /// methods in declaration order, with no IDispatch slots and no late binding. ComVisible(true)
    /// exposes the interface to COM whatever the assembly-wide default is. Changing the GUID,
    /// reordering, inserting or removing a method, or changing any parameter or return type changes
    /// the binary contract. A native caller built against the current layout would then call the
    /// wrong slot or fail to get the interface.
    /// </summary>
    [Guid("5C873344-EAB3-415E-BAB8-B4D6FD8B8520")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface INativeImplementationFactory
    {
        /// <summary>
        /// This is the first declared method, so it sits in vtable slot 3, after QueryInterface,
        /// AddRef and Release. That is byte offset 24 in a 64-bit process and 12 in a 32-bit one.
        /// Because PreserveSig is not applied, the native shape is HRESULT (void* argNativeWrapper,
        /// IContainedObjectImplementation** result). An exception thrown by a managed
        /// implementation comes back as a failing HRESULT instead of crossing the boundary. The
        /// IntPtr is blittable and is passed through unchanged, so the marshaller neither checks
        /// nor owns whatever it points to.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation CreateContainedObjectImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 4, offset 32 on 64-bit. MarshalAs(UnmanagedType.Interface) on the return means the
        /// caller gets a pointer to the declared return interface itself, not a bare IUnknown or
        /// IDispatch, so it can call through it without its own QueryInterface. By COM rules that
        /// pointer arrives carrying a reference that the caller must Release.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoordinatesImplementation CreateCoordinatesImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 5, offset 40 on 64-bit. If an implementation returns null, the caller receives a
        /// null interface pointer together with a success HRESULT. A native caller must therefore
        /// test the returned pointer and cannot rely on the HRESULT alone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation CreatePrimitiveImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 6 and 7 hold this method and the group-container creator that follows it. The two
        /// return distinct interface types, so swapping their order would hand each caller an
        /// object of the other type without any error at the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation CreateGroupImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupContainerImplementation CreateGroupContainerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 8, with the cluster creator in slot 9. Each slot is positional, so the pair must
        /// stay in this relative order for native callers to reach the intended method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IObjectClassImplementation CreateObjectClassImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IObjectClassClusterImplementation CreateObjectClassClusterImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 10 through 14 hold this method and the four component-class creators after it, in
        /// a fixed run. Their relative order matters because COM resolves each call by slot number,
        /// not by method name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentSubSetClassImplementation CreateComponentSubSetClassImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITopSideComponentClassImplementation CreateTopSideComponentClassImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBottomSideComponentClassImplementation CreateBottomSideComponentClassImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IInsideBoardComponentClassImplementation CreateInsideBoardComponentClassImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOutsideBoardComponentClassImplementation CreateOutsideBoardComponentClassImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 15, offset 120 on 64-bit. As with every IntPtr-taking method here, an IntPtr.Zero
        /// argument is passed on untouched, since the interop layer adds no null check. Any
        /// handling of a zero wrapper is left to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IKeepoutPrimitiveImplementation CreateKeepoutPrimitiveImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 16, offset 128 on 64-bit. Inserting any method above this one would move it to slot
        /// 17 and shift every later method by one. A native caller using the current table would
        /// then invoke the neighbouring method instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ITrackImplementation CreateTrackImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IArcImplementation CreateArcImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 17 and 18 hold the arc and fill creators, and the text creator below takes slot
        /// 19. All three share the same native shape, so a slot mix-up would still compile on the
        /// native side and only show up when the wrong interface is used.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IFillImplementation CreateFillImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextImplementation CreateTextImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 20, offset 160 on 64-bit. The return type here is the iterator-filter interface,
        /// while the embedded-board creator after it in slot 21 returns a different type. The two
        /// must not be confused, even though their names share words.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation CreateCustomPrimitiveIteratorFilterEmbeddedBoardImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEmbeddedBoardImplementation CreateEmbeddedBoardImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 22. The returned pointer is for the declared rectangular-primitive interface only.
        /// A caller that needs another interface from the same object must QueryInterface it and
        /// release both references separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRectangularPrimitiveImplementation CreateRectangularPrimitiveImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 23, with the poly-region-tile and split-plane-region creators in slots 24 and 25.
        /// Each returns its own declared interface type, so the native side must use the matching
        /// slot for each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplitPlaneImplementation CreateSplitPlaneImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolyRegionTileImplementation CreatePolyRegionTileImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplitPlaneRegionImplementation CreateSplitPlaneRegionImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 26, offset 208 on 64-bit. The native argument is pointer-sized on both 32-bit and
        /// 64-bit builds, because IntPtr follows the process bitness. A native caller must pass a
        /// full pointer, not a fixed 32-bit value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoordPointListImplementation CreateCoordPointListImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 27, with the from-to creator in slot 28 and the board-region creator in slot 29.
        /// These are three adjacent entries that each return a distinct declared interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolyRegionImplementation CreatePolyRegionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IFromToImplementation CreateFromToImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionImplementation CreateBoardRegionImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 30, offset 240 on 64-bit. The component-body creator sits just before the polygon
        /// run that starts at slot 31.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentBodyImplementation CreateComponentBodyImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 31 through 35 hold this method and the four polygon-typed creators after it. Each
        /// returns its own interface, so a caller that wants the abstract form must use this slot.
        /// It cannot expect the later slots to return the abstract type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAbstractPolygonImplementation CreateAbstractPolygonImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPourablePolygonImplementation CreatePourablePolygonImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalLayerPolygonImplementation CreateSignalLayerPolygonImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoverlayOutlinePolygonImplementation CreateCoverlayOutlinePolygonImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalPlaneLayerPolygonImplementation CreateSignalPlaneLayerPolygonImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 36 and 37 hold the line and arc-polyline creators for split board regions,
        /// followed by the board-outline creator in slot 38.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplitBoardRegionLineImplementation CreateSplitBoardRegionLineImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplitBoardRegionArcPolylineImplementation CreateSplitBoardRegionArcPolylineImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardOutlineImplementation CreateBoardOutlineImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 39, offset 312 on 64-bit. The bending-line and anchor-point creators occupy slots
        /// 39 and 40 in that order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBendingLineImplementation CreateBendingLineImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnchorPointImplementation CreateAnchorPointImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 41, followed by the tile-poly-region creator in slot 42. Both take the same IntPtr
        /// argument and differ only in the interface they return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplitPolyLineAbstractImplementation CreateSplitPolyLineAbstractImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITilePolyRegionImplementation CreateTilePolyRegionImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 43 and 44 hold the two single-layer-pad creators. The second one returns the
        /// variant typed for connection to an internal plane, and its vtable entry is distinct from
        /// the first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISingleLayerPadImplementation CreateSingleLayerPadImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISingleLayerPadConnectedToInternalPlaneImplementation CreateSingleLayerPadConnectedToInternalPlaneImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 45, offset 360 on 64-bit. The connection, jumper-connection, pin-pair and
        /// differential-pair creators take slots 45 through 48 in that order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IConnectionImplementation CreateConnectionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IJumperConnectionImplementation CreateJumperConnectionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPinPairImplementation CreatePinPairImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDifferentialPairImplementation CreateDifferentialPairImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 49, offset 392 on 64-bit. The clipboard creator is followed directly by the
        /// singular coordinate creator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IClipBoardImplementation CreateClipBoardImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 50. This singular coordinate creator and the plural coordinates creator at slot 4
        /// are separate methods with separate return types. Calling one through the other's offset
        /// would return an object of the wrong interface, and COM cannot detect that at the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoordinateImplementation CreateCoordinateImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 51, followed by the library-component and smart-unions-storage creators in slots 52
        /// and 53.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDimensionsStorageImplementation CreateDimensionsStorageImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibComponentImplementation CreateLibComponentImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISmartUnionsStorageImplementation CreateSmartUnionsStorageImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 54, offset 432 on 64-bit. The primitive-counter and board-fab-info creators take
        /// slots 54 and 55.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveCounterImplementation CreatePrimitiveCounterImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardFabInfoImplementation CreateBoardFabInfoImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 56 and 57 hold the two component-library creators. The second returns the
        /// no-server-document interface, which is a separate declared type with its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBComponentLibraryImplementation CreatePCBComponentLibraryImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBComponentLibraryNoServerDocumentImplementation CreatePCBComponentLibraryNoServerDocumentImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 58, with the non-intrusive-group and via-cluster creators in slots 59 and 60.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEmbeddedImplementation CreateEmbeddedImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        INonIntrusiveGroupImplementation CreateNonIntrusiveGroupImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaClusterImplementation CreateViaClusterImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 61, offset 488 on 64-bit. The returned board object comes back as its declared
        /// interface with one reference owned by the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardImplementation CreateBoardImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 62, followed by the sheet creator in slot 63.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPositiveMaskImplementation CreatePositiveMaskImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBSheetImplementation CreatePCBSheetImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 64 through 68 hold the five 3D-data creators: the plain data creator, then the
        /// track, group, component and region variants.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        I3DDataImplementation Create3DDataImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        I3DTrackDataImplementation Create3DTrackDataImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        I3DGroupDataImplementation Create3DGroupDataImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        I3DCompDataImplementation Create3DCompDataImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        I3DRegionDataImplementation Create3DRegionDataImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 69, offset 552 on 64-bit. Slots 69 through 89 contain the dimension and positioner
        /// creators in the order declared here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPositionerImplementation CreatePositionerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 70. The dimension creators run from here to slot 81 and are followed by the
        /// positioner creators.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDimensionImplementation CreateDimensionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinearDimensionImplementation CreateLinearDimensionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAngularDimensionImplementation CreateAngularDimensionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRadialDimensionImplementation CreateRadialDimensionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILeaderDimensionImplementation CreateLeaderDimensionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDatumDimensionImplementation CreateDatumDimensionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBaselineDimensionImplementation CreateBaselineDimensionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICenterDimensionImplementation CreateCenterDimensionImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 78, offset 624 on 64-bit. Like every entry here it has no PreserveSig, so the
        /// declared return becomes the trailing out pointer of the native HRESULT method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IOriginalDimensionImplementation CreateOriginalDimensionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinearDiameterDimensionImplementation CreateLinearDiameterDimensionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRadialDiameterDimensionImplementation CreateRadialDiameterDimensionImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 82 begins the positioner creators proper, and they continue to slot 89. Their order
        /// differs from the dimension run above, so slot offsets cannot be derived from a
        /// dimension's position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinearPositionerImplementation CreateLinearPositionerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAngularPositionerImplementation CreateAngularPositionerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRadialPositionerImplementation CreateRadialPositionerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICenterPositionerImplementation CreateCenterPositionerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILeaderPositionerImplementation CreateLeaderPositionerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDatumPositionerImplementation CreateDatumPositionerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBaselinePositionerImplementation CreateBaselinePositionerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinearDiameterPositionerImplementation CreateLinearDiameterPositionerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 89, offset 712 on 64-bit. This is the last of the positioner creators and the entry
        /// just before the violation run.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRadialDiameterPositionerImplementation CreateRadialDiameterPositionerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 90, offset 720 on 64-bit. Slots 90 through 188 return violation-typed interfaces,
        /// with one exception: the phase-matching violated-area creator at slot 112.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IViolationImplementation CreateViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 91, followed by the two custom-drawn violation creators in slots 92 and 93.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceViolationImplementation CreateClearanceViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBaseCustomDrawnViolationImplementation CreateBaseCustomDrawnViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICenteredCustomDrawnViolationImplementation CreateCenteredCustomDrawnViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 94, with the net-antennae creator in slot 95.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IModifiedPolygonViolationImplementation CreateModifiedPolygonViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetAntennaeViolationImplementation CreateNetAntennaeViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 96 starts the minimum-width run. The five stub variants for track, arc, fill, via
        /// and pad take slots 97 through 101.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinWidthViolationImplementation CreateMinWidthViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinWidthStubTrackViolationImplementation CreateMinWidthStubTrackViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinWidthStubArcViolationImplementation CreateMinWidthStubArcViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinWidthStubFillViolationImplementation CreateMinWidthStubFillViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinWidthStubViaViolationImplementation CreateMinWidthStubViaViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinWidthStubPadViolationImplementation CreateMinWidthStubPadViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 102 and 103 hold the maximum-width creators for track and arc.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxWidthTrackViolationImplementation CreateMaxWidthTrackViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxWidthArcViolationImplementation CreateMaxWidthArcViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 104 starts a run of six signal-integrity violation creators that ends at slot 109.
        /// Further signal-integrity creators appear later, at slots 117, 118 and 186 through 188,
        /// rather than beside these.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_MaxOvershootRiseViolationImplementation CreateSI_MaxOvershootRiseViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_MaxSignalBaseValueViolationImplementation CreateSI_MaxSignalBaseValueViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_MaxSlopeRisingEdgeViolationImplementation CreateSI_MaxSlopeRisingEdgeViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_MaxUndershootFallViolationImplementation CreateSI_MaxUndershootFallViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_MaxUndershootRiseViolationImplementation CreateSI_MaxUndershootRiseViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_MinSignalTopValueViolationImplementation CreateSI_MinSignalTopValueViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 110, offset 880 on 64-bit, followed by the wirebond-length creator in slot 111.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IStarvedThermalViolationImplementation CreateStarvedThermalViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWirebondLengthViolationImplementation CreateWirebondLengthViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 112, offset 896 on 64-bit. This is the single entry in the violation range whose
        /// declared return type is a violated-area interface and not a violation interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhaseMatchingViolatedAreaImplementation CreatePhaseMatchingViolatedAreaImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 113, followed by the maximum-via-count and max/min-length creators in slots 114 and
        /// 115.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMatchedNetLengthsViolationImplementation CreateMatchedNetLengthsViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaximumViaCountViolationImplementation CreateMaximumViaCountViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinLengthViolationImplementation CreateMaxMinLengthViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 116, then the routing-neck-down creator in slot 117. The two signal-integrity
        /// creators after it take slots 118 and 119.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoomConfinementViolationImplementation CreateRoomConfinementViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingNeckDownViolationImplementation CreateRoutingNeckDownViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_MaxMinImpedanceViolationImplementation CreateSI_MaxMinImpedanceViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_MaxOvershootFallViolationImplementation CreateSI_MaxOvershootFallViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 120, offset 960 on 64-bit. The testpoint single-object creator and its size variant
        /// take slots 120 and 121.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ITestpointSingleObjViolationImplementation CreateTestpointSingleObjViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITestpointSingleObjSizeViolationImplementation CreateTestpointSingleObjSizeViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 122 through 127 hold six creators whose names start with TPUViolation_. They are
        /// kept in this order because each call is resolved by slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPUViolation_IllegalTentedImplementation CreateTPUViolation_IllegalTentedImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPUViolation_MissingStyleRuleImplementation CreateTPUViolation_MissingStyleRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPUViolation_MissingSingleTPImplementation CreateTPUViolation_MissingSingleTPImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPUViolation_IllegalTPImplementation CreateTPUViolation_IllegalTPImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPUViolation_MissingLeafTPImplementation CreateTPUViolation_MissingLeafTPImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPUViolation_IllegalNonLeafTPImplementation CreateTPUViolation_IllegalNonLeafTPImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 128 through 138 hold eleven creators whose names start with TPSViolation_. The
        /// last of them, the via-hole clearance creator, sits at offset 1104 on 64-bit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_MinMaxHoleSizeImplementation CreateTPSViolation_MinMaxHoleSizeImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_MinMaxShapeSizeImplementation CreateTPSViolation_MinMaxShapeSizeImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_IllegalTPSideImplementation CreateTPSViolation_IllegalTPSideImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_IllegalObjSideImplementation CreateTPSViolation_IllegalObjSideImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_OffGridImplementation CreateTPSViolation_OffGridImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_IllegalUnderCompImplementation CreateTPSViolation_IllegalUnderCompImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_MinSpacingImplementation CreateTPSViolation_MinSpacingImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_CompBodyClrncImplementation CreateTPSViolation_CompBodyClrncImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_BoardEdgeClrncImplementation CreateTPSViolation_BoardEdgeClrncImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_PadHoleClrncImplementation CreateTPSViolation_PadHoleClrncImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITPSViolation_ViaHoleClrncImplementation CreateTPSViolation_ViaHoleClrncImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 139, followed by the routing-layers, hole-to-hole, annular-ring and
        /// solder-mask-sliver creators in slots 140 through 143.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPermittedLayersViolationImplementation CreatePermittedLayersViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingLayersViolationImplementation CreateRoutingLayersViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IHoleToHoleViolationImplementation CreateHoleToHoleViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinimumAnnularRingViolationImplementation CreateMinimumAnnularRingViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinSolderMaskSliverViolationImplementation CreateMinSolderMaskSliverViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 144, offset 1152 on 64-bit, then the SMD-to-corner creator in slot 145.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISilkToSolderMaskClearanceViolationImplementation CreateSilkToSolderMaskClearanceViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISMDToCornerViolationImplementation CreateSMDToCornerViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 146 and 147 hold the wirebond margin and wire-to-wire creators, followed by the
        /// Z-axis clearance creator in slot 148.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWirebondMarginViolationImplementation CreateWirebondMarginViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWirebondWireToWireViolationImplementation CreateWirebondWireToWireViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IZAxisClearanceViolationImplementation CreateZAxisClearanceViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 149, with the acute-angle, backdrill and board-outline-clearance creators in slots
        /// 150 through 152.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IUnconnectedPinViolationImplementation CreateUnconnectedPinViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcuteAngleViolationImplementation CreateAcuteAngleViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBackdrillViolationImplementation CreateBackdrillViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardOutlineClearanceViolationImplementation CreateBoardOutlineClearanceViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 153, offset 1224 on 64-bit. The creepage, component-height, return-path and
        /// routing-topology creators take slots 153 through 156.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICreepageViolationImplementation CreateCreepageViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinComponentHeightViolationImplementation CreateMaxMinComponentHeightViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IReturnPathViolationImplementation CreateReturnPathViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingTopologyViolationImplementation CreateRoutingTopologyViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 157, followed by the short-circuit creator in slot 158 and the SMD pad-entry
        /// creator in slot 159.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingViaStyleViolationImplementation CreateRoutingViaStyleViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IShortCircuitViolationImplementation CreateShortCircuitViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISMDPADEntryViolationImplementation CreateSMDPADEntryViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 160, then three layer-pair creators in slots 161 through 163: the general one, then
        /// the via and pad variants.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDaisyChainStubViolationImplementation CreateDaisyChainStubViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerPairsViolationImplementation CreateLayerPairsViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaLayerPairsViolationImplementation CreateViaLayerPairsViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPadLayerPairsViolationImplementation CreatePadLayerPairsViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 164 starts the seven hole-size creators, which end at slot 170 with the
        /// counter-hole variant.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinHoleSizeViolationImplementation CreateMaxMinHoleSizeViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinViaHoleSizeViolationImplementation CreateMaxMinViaHoleSizeViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinPadSlotHeightViolationImplementation CreateMaxMinPadSlotHeightViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinPadSlotWidthViolationImplementation CreateMaxMinPadSlotWidthViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinPadRndHoleSizeViolationImplementation CreateMaxMinPadRndHoleSizeViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinPadSqHoleSizeViolationImplementation CreateMaxMinPadSqHoleSizeViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinCounterHoleSizeViolationImplementation CreateMaxMinCounterHoleSizeViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 171 and 172 hold the parallel-segment creator and its empty variant. They return
        /// different declared types, so a native caller must choose the slot that matches the
        /// interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParallelSegmentViolationImplementation CreateParallelSegmentViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEmptyParallelSegmentViolationImplementation CreateEmptyParallelSegmentViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 173, offset 1384 on 64-bit. The differential-pair and two silk clearance creators
        /// take slots 173 through 175.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDiffPairsViolationImplementation CreateDiffPairsViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISilkToSilkClearanceViolationImplementation CreateSilkToSilkClearanceViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISilkToBoardRegionClearanceViolationImplementation CreateSilkToBoardRegionClearanceViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 176, followed by the SMD-to-plane, via-under-SMD and pad-under-SMD creators in
        /// slots 177 through 179.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISMDNeckDownViolationImplementation CreateSMDNeckDownViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISMDToPlaneViolationImplementation CreateSMDToPlaneViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaUnderSMDViolationImplementation CreateViaUnderSMDViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPadUnderSMDViolationImplementation CreatePadUnderSMDViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 180, then the unplated-pad creator in slot 181. The split-plane pair of broken and
        /// dead-copper creators follows in slots 182 and 183.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDisconnectedSubnetsViolationImplementation CreateDisconnectedSubnetsViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IUnplatedPadViolationImplementation CreateUnplatedPadViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBrokenSplitPlaneViolationImplementation CreateBrokenSplitPlaneViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDeadCopperSplitPlaneViolationImplementation CreateDeadCopperSplitPlaneViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 184 and 185 hold the two component-clearance creators. The second, whose name ends
        /// in 1, is a separate method with its own return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentClearanceViolationImplementation CreateComponentClearanceViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentClearance1ViolationImplementation CreateComponentClearance1ViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_FlightTimeFallEdgeViolationImplementation CreateSI_FlightTimeFallEdgeViolationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_FlightTimeRiseEdgeViolationImplementation CreateSI_FlightTimeRiseEdgeViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 188, offset 1504 on 64-bit. This is the last violation-typed creator; the
        /// flight-time pair before it takes slots 186 and 187.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISI_MaxSlopeFallEdgeViolationImplementation CreateSI_MaxSlopeFallEdgeViolationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 189 begins the layer-typed creators. The general layer-object creator is followed
        /// by physical, mechanical, coverlay-outline, dielectric, solder-mask, overlay, paste-mask,
        /// electrical, internal-plane and signal layer creators through slot 199.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerObjectImplementation CreateLayerObjectImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhysicalLayerImplementation CreatePhysicalLayerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerImplementation CreateMechanicalLayerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoverlayOutlineLayerImplementation CreateCoverlayOutlineLayerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDielectricLayerImplementation CreateDielectricLayerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISolderMaskLayerImplementation CreateSolderMaskLayerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOverlayLayerImplementation CreateOverlayLayerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPasteMaskLayerImplementation CreatePasteMaskLayerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IElectricalLayerImplementation CreateElectricalLayerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IInternalPlaneImplementation CreateInternalPlaneImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalLayerImplementation CreateSignalLayerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 200 through 204 hold the drill-pair substack, drill-pair, counter-hole drill,
        /// layer-pair list and mechanical-layer-pair creators.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrillLayerPairSubstacksImplementation CreateDrillLayerPairSubstacksImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrillLayerPairImplementation CreateDrillLayerPairImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICounterHoleDrillImplementation CreateCounterHoleDrillImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerPairListImplementation CreateLayerPairListImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerPairsImplementation CreateMechanicalLayerPairsImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 205 and 206 hold the impedance-profile and trace-impedance creators.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IImpedanceProfileImplementation CreateImpedanceProfileImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITraceImpedanceImplementation CreateTraceImpedanceImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 207 through 209 hold three layer-stack creators: the general, board and master
        /// variants, in that order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackImplementation CreateLayerStackImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardLayerStackImplementation CreateBoardLayerStackImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMasterLayerStackImplementation CreateMasterLayerStackImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 210, offset 1680 on 64-bit. The component, net and calculated-pad-fields creators
        /// take slots 210 through 212.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICompImplementation CreateCompImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetImplementation CreateNetImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICalculatedPadFieldsImplementation CreateCalculatedPadFieldsImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 213, followed by the via creator in slot 214 and the via-style-parameters creator
        /// in slot 215.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPadImplementation CreatePadImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaImplementation CreateViaImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaStyleParamsImplementation CreateViaStyleParamsImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 216 starts six model creators: the general, generic, extruded, cylinder, sphere and
        /// real-model variants, ending at slot 221.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelImplementation CreateModelImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelGenericImplementation CreateModelGenericImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelExtrudedImplementation CreateModelExtrudedImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelCylinderImplementation CreateModelCylinderImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelSphereImplementation CreateModelSphereImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRealModelImplementation CreateRealModelImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 222, then three custom-shape creators for donut parameters, shape info and
        /// rectangle parameters in slots 223 through 225.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygonalShapeImplementation CreatePolygonalShapeImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomShapeDonutParametersImplementation CreateCustomShapeDonutParametersImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomShapeInfoImplementation CreateCustomShapeInfoImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomShapeRectParametersImplementation CreateCustomShapeRectParametersImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 226, offset 1808 on 64-bit. The tunable-segment, accordion and smart-union creators
        /// that follow run to slot 245 in the declared order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAbstractTunableSegmentListImplementation CreateAbstractTunableSegmentListImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAccordionObjectImplementation CreateAccordionObjectImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAccordionNetSignalCalculatorImplementation CreateAccordionNetSignalCalculatorImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAccordionObjectDiffPairImplementation CreateAccordionObjectDiffPairImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 230. Its return type is a distinct declared interface, so this slot cannot stand in
        /// for the accordion-object creator at slot 227.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IFakeAccordionImplementation CreateFakeAccordionImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 231 and 232 hold the smart-union object and movable smart-union object creators.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISmartUnionObjectImplementation CreateSmartUnionObjectImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMoveableSmartUnionObjectImplementation CreateMoveableSmartUnionObjectImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITunableDiffSegmentListImplementation CreateTunableDiffSegmentListImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITunableDiffTrackSegmentImplementation CreateTunableDiffTrackSegmentImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 234 through 236 hold the custom-table columns, column and table-object creators.
        /// Note that the plural columns creator comes before the singular column creator here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISmartUnionCustomTableColumnsImplementation CreateSmartUnionCustomTableColumnsImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISmartUnionCustomTableColumnImplementation CreateSmartUnionCustomTableColumnImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISmartUnionCustomTableObjectImplementation CreateSmartUnionCustomTableObjectImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 238, followed by the drill-table columns and column creators in slots 239 and 240.
        /// In this group the plural columns creator also precedes the singular one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrillTableImplementation CreateDrillTableImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrillTableColumnsImplementation CreateDrillTableColumnsImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrillTableColumnImplementation CreateDrillTableColumnImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITunableTrackSegmentImplementation CreateTunableTrackSegmentImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITunableSegmentListImplementation CreateTunableSegmentListImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 243. The layer-stack-table column creators follow in singular-then-plural order, in
        /// slots 244 and 245. This is the reverse of the drill-table and custom-table groups, so
        /// positions cannot be assumed from those patterns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackTableImplementation CreateLayerStackTableImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackTableColumnImplementation CreateLayerStackTableColumnImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackTableColumnsImplementation CreateLayerStackTableColumnsImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 246 starts four reuse-block creators for the block, its manager, the union mapper
        /// and the snippet, ending at slot 249.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IReuseBlockImplementation CreateReuseBlockImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IReuseBlockManagerImplementation CreateReuseBlockManagerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IReuseBlockUnionMapperImplementation CreateReuseBlockUnionMapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IReuseBlockSnippetImplementation CreateReuseBlockSnippetImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 250, offset 2000 on 64-bit, followed by the OLE metadata creator in slot 251.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMultilineTextImplementation CreateMultilineTextImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOLEMetaDataObjectImplementation CreateOLEMetaDataObjectImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 252 and 253 hold the via-shielding and via-stitching creators. Their option
        /// creators sit in slots 255 and 256, after the rectangle-tool creator in slot 254.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaShieldingSUImplementation CreateViaShieldingSUImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaStitchingSUImplementation CreateViaStitchingSUImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRectangleToolImplementation CreateRectangleToolImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaShieldingOptionsImplementation CreateViaShieldingOptionsImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaStitchFloodOptionsImplementation CreateViaStitchFloodOptionsImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 257 begins the rule and constraint creators, which continue to slot 328. The first
        /// of them is the short-circuit constraint, at offset 2056 on 64-bit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IShortCircuitConstraintImplementation CreateShortCircuitConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinWidthConstraintImplementation CreateMaxMinWidthConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentClearanceConstraintImplementation CreateComponentClearanceConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMatchedNetLengthsConstraintImplementation CreateMatchedNetLengthsConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingTopologyRuleImplementation CreateRoutingTopologyRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingViaStyleRuleImplementation CreateRoutingViaStyleRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPowerPlaneConnectStyleRuleImplementation CreatePowerPlaneConnectStyleRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPowerPlaneClearanceRuleImplementation CreatePowerPlaneClearanceRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPasteMaskExpansionRuleImplementation CreatePasteMaskExpansionRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISolderMaskExpansionRuleImplementation CreateSolderMaskExpansionRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygonConnectStyleRuleImplementation CreatePolygonConnectStyleRuleImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 268, offset 2144 on 64-bit. This clearance-rule-wrapper creator is separate from
        /// the clearance-constraint creator at slot 321.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceRuleWrapperImplementation CreateClearanceRuleWrapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IFanoutControlRuleImplementation CreateFanoutControlRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinLengthConstraintImplementation CreateMaxMinLengthConstraintImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 273 and 274 hold the confinement-region and confinement-constraint creators, in
        /// that order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IConfinementRegionImplementation CreateConfinementRegionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IConfinementConstraintImplementation CreateConfinementConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBrokenNetRuleImplementation CreateBrokenNetRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentRotationsRuleImplementation CreateComponentRotationsRuleImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 277. The falling-edge flight-time counterpart of this creator is placed far from
        /// it, at slot 313, so the two are not adjacent in the vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRuleFlightTime_RisingEdgeImplementation CreateRuleFlightTime_RisingEdgeImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinHoleSizeConstraintImplementation CreateMaxMinHoleSizeConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRuleMaxSignalBaseValueImplementation CreateRuleMaxSignalBaseValueImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxUndershootFallImplementation CreateMaxUndershootFallImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinimumSolderMaskSliverRuleImplementation CreateMinimumSolderMaskSliverRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetsToIgnoreRuleImplementation CreateNetsToIgnoreRuleImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 283, offset 2264 on 64-bit, followed by the back-drilling, permitted-layers and
        /// routing-priority creators in slots 284 through 286.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcuteAngleImplementation CreateAcuteAngleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBackDrillingRuleImplementation CreateBackDrillingRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPermittedLayersRuleImplementation CreatePermittedLayersRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingPriorityRuleImplementation CreateRoutingPriorityRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISMDToCornerConstraintImplementation CreateSMDToCornerConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IHoleToHoleClearanceConstraintImplementation CreateHoleToHoleClearanceConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMinimumAnnularRingImplementation CreateMinimumAnnularRingImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISilkToSolderMaskClearanceRuleImplementation CreateSilkToSolderMaskClearanceRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISMDNeckDownConstraintImplementation CreateSMDNeckDownConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISMDToPlaneConstraintImplementation CreateSMDToPlaneConstraintImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 293, then the height, parallel-segment, routing-neck-down and silk-to-silk creators
        /// in slots 294 through 297.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICreepageRuleImplementation CreateCreepageRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxMinHeightConstraintImplementation CreateMaxMinHeightConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParallelSegmentConstraintImplementation CreateParallelSegmentConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingNeckDownRuleImplementation CreateRoutingNeckDownRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISilkToSilkClearanceRuleImplementation CreateSilkToSilkClearanceRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaximumViaCountRuleImplementation CreateMaximumViaCountRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISMDPADEntryConstraintImplementation CreateSMDPADEntryConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViasUnderSMDConstraintImplementation CreateViasUnderSMDConstraintImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 301, offset 2408 on 64-bit, followed by the Z-axis clearance rule creator in slot
        /// 302.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWirebondRuleImplementation CreateWirebondRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IZAxisClearanceRuleImplementation CreateZAxisClearanceRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRuleMaxMinImpedanceImplementation CreateRuleMaxMinImpedanceImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxOvershootFallImplementation CreateMaxOvershootFallImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRuleMaxSlopeFallingEdgeImplementation CreateRuleMaxSlopeFallingEdgeImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxUndershootRiseImplementation CreateMaxUndershootRiseImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRuleMinSignalTopValueImplementation CreateRuleMinSignalTopValueImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDaisyChainStubLengthConstraintImplementation CreateDaisyChainStubLengthConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingCornerStyleRuleImplementation CreateRoutingCornerStyleRuleImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 310. The signal-stimulus and supply-nets creators sit in slots 310 and 311.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalStimulusImplementation CreateSignalStimulusImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRuleSupplyNetsImplementation CreateRuleSupplyNetsImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IUnConnectedPinRuleImplementation CreateUnConnectedPinRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRuleFlightTime_FallingEdgeImplementation CreateRuleFlightTime_FallingEdgeImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerPairsRuleImplementation CreateLayerPairsRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaxOvershootRiseImplementation CreateMaxOvershootRiseImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRuleMaxSlopeRisingEdgeImplementation CreateRuleMaxSlopeRisingEdgeImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 317, then the return-path and routing-layers creators in slots 318 and 319.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICheckNetAntennaeRuleImplementation CreateCheckNetAntennaeRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IReturnPathRuleImplementation CreateReturnPathRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoutingLayersRuleImplementation CreateRoutingLayersRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISilkToBoardRegionClearanceRuleImplementation CreateSilkToBoardRegionClearanceRuleImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 320, with the differential-pairs routing rule creator in slot 321 and the
        /// clearance-constraint creator in slot 322.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IModifiedPolygonRuleImplementation CreateModifiedPolygonRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDifferentialPairsRoutingRuleImplementation CreateDifferentialPairsRoutingRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceConstraintImplementation CreateClearanceConstraintImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 323 and 324 hold the board-outline clearance and clearance-gap-by-layer constraint
        /// creators. The clearance-matrix constraint creator is in slot 325.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardOutlineClearanceConstraintImplementation CreateBoardOutlineClearanceConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceGapByLayerConstraintImplementation CreateClearanceGapByLayerConstraintImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceMatrixConstraintImplementation CreateClearanceMatrixConstraintImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 326 through 329 hold four testpoint rule creators: usage, assembly usage, style
        /// and assembly style, in that order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ITestPointUsageImplementation CreateTestPointUsageImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAssyTestPointUsageImplementation CreateAssyTestPointUsageImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITestPointStyleRuleImplementation CreateTestPointStyleRuleImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAssyTestPointStyleRuleImplementation CreateAssyTestPointStyleRuleImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 330 and 331 hold the clearance-matrix infrastructure creator and its same-matrix
        /// variant.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceMatrixInfrastructureImplementation CreateClearanceMatrixInfrastructureImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISameClearanceMatrixInfrastructureImplementation CreateSameClearanceMatrixInfrastructureImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 332 through 334 hold the wirebond, wirebond-template and wire-loop creators.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWirebondImplementation CreateWirebondImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWirebondTemplateImplementation CreateWirebondTemplateImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWireLoopJedecImplementation CreateWireLoopJedecImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 335 starts the container creators. Each container creator here is followed directly
        /// by its iterator creator, for the bucket list, F-tree and list containers, through slot
        /// 340.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBucketListContainerImplementation CreateBucketListContainerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBucketListContainerIteratorImplementation CreateBucketListContainerIteratorImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IFTreeContainerImplementation CreateFTreeContainerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IFTreeContainerIteratorImplementation CreateFTreeContainerIteratorImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IListContainerImplementation CreateListContainerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IListContainerIteratorImplementation CreateListContainerIteratorImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 341 holds the sorted-list creator. The container-iterator wrapper and
        /// safe-container wrapper creators follow in slots 342 and 343.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISortedListContainerImplementation CreateSortedListContainerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDMContainerIteratorWrapperImplementation CreatePCBDMContainerIteratorWrapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDMSafeContainerWrapperImplementation CreatePCBDMSafeContainerWrapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IStringListContainerImplementation CreateStringListContainerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 345 through 348 hold the quad-tree and S-tree containers, each followed by its
        /// iterator creator. The string-list creator sits just before them in slot 344.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IQuadTreeContainerImplementation CreateQuadTreeContainerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IQuadTreeContainerIteratorImplementation CreateQuadTreeContainerIteratorImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISTreeContainerImplementation CreateSTreeContainerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISTreeContainerIteratorImplementation CreateSTreeContainerIteratorImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 349, then the custom layer-hash wrapper in slot 350. Five layer-to-value wrapper
        /// creators follow in slots 351 through 355.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IStringHashMapImplementation CreateStringHashMapImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomLayerHashWrapperImplementation CreateCustomLayerHashWrapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerToCoordWrapperImplementation CreateLayerToCoordWrapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerToBooleanWrapperImplementation CreateLayerToBooleanWrapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerToGPCPolygonWrapperImplementation CreateLayerToGPCPolygonWrapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerToLayerWrapperImplementation CreateLayerToLayerWrapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerToObjectWrapperImplementation CreateLayerToObjectWrapperImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 356, offset 2848 on 64-bit, followed by the trivial union manager creator in slot
        /// 357.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPinPairsManagerImplementation CreatePinPairsManagerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITrivialUnionManagerImplementation CreateTrivialUnionManagerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 358 through 361 hold the routing-information, smart-union manager, simulation
        /// manager and board-regions manager creators.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAdditionalBoardRoutingInformationImplementation CreateAdditionalBoardRoutingInformationImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISmartUnionManagerImplementation CreateSmartUnionManagerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimulationManagerImplementation CreateSimulationManagerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionsManagerImplementation CreateBoardRegionsManagerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 362 through 364 hold three selection-filter creators: the document filter, the
        /// document 3D filter and the library filter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPcbDocumentSelectionFilterImplementation CreatePcbDocumentSelectionFilterImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPcbDocument3DSelectionFilterImplementation CreatePcbDocument3DSelectionFilterImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPcbLibrarySelectionFilterImplementation CreatePcbLibrarySelectionFilterImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 365, then the selected-objects and view-manager creators in slots 366 and 367.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupHighlightManagerImplementation CreateGroupHighlightManagerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISelectedObjectsImplementation CreateSelectedObjectsImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViewManagerImplementation CreateViewManagerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 368 through 370 hold three spatial-warehouse creators: the plain one, the safe
        /// wrapper and the safe variant. Each returns a separately declared interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISpecialSpatialWarehouseImplementation CreateSpecialSpatialWarehouseImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISpecialSpatialWarehouseSafeWrapperImplementation CreateSpecialSpatialWarehouseSafeWrapperImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISpecialSpatialWarehouseSafeImplementation CreateSpecialSpatialWarehouseSafeImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 371, followed by the positive-mask proxy and manager creators in slots 372 and 373.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaskRegionImplementation CreateMaskRegionImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPositiveMaskProxyImplementation CreatePositiveMaskProxyImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPositiveMaskManagerImplementation CreatePositiveMaskManagerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 374 and 375 hold the selection-history and selection-memory-manager creators.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISelectionHistoryImplementation CreateSelectionHistoryImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISelectionMemoryManagerImplementation CreateSelectionMemoryManagerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 376 through 379 hold the hole-hash, hole-size classifier, hole-size filter and
        /// drill-manager creators.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IHoleHashImplementation CreateHoleHashImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IHoleSizeClassifierImplementation CreateHoleSizeClassifierImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IHoleSizeFilterImplementation CreateHoleSizeFilterImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrillManagerImplementation CreateDrillManagerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 380, offset 3040 on 64-bit. The printed-electronics creator is followed by the
        /// plane-manager and variant-data creators in slots 381 and 382.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrintedElectronicsPrimitivesImplementation CreatePrintedElectronicsPrimitivesImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlaneManagerImplementation CreatePlaneManagerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantDataImplementation CreateVariantDataImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 383 and 384 hold the expression evaluator and expression engine creators, followed
        /// by the impedance evaluator creator in slot 385.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBExpressionEvaluatorImplementation CreatePCBExpressionEvaluatorImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBExpressionEngineImplementation CreatePCBExpressionEngineImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IImpedanceEvaluatorImplementation CreateImpedanceEvaluatorImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 386 and 387 hold the custom-relief info creator and its layer-keyed wrapper
        /// creator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomReliefInfoImplementation CreateCustomReliefInfoImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerToCustomReliefInfoImplementation CreateLayerToCustomReliefInfoImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 388 through 391 hold the link, connectivity-graph, find-path and vertex creators.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinkImplementation CreateLinkImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IConnectivityGraphImplementation CreateConnectivityGraphImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IFindPathImplementation CreateFindPathImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVertImplementation CreateVertImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 392, then the die-pad bond info, cursor snap options and electrical calculation
        /// creators in slots 393 through 395.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAxisImplementation CreateAxisImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDiePadBondInfoImplementation CreateDiePadBondInfoImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICursorSnapOptionsImplementation CreateCursorSnapOptionsImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IElectricalCalculationImplementation CreateElectricalCalculationImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 396. The board-layer-set creator and its manager creator follow in slots 397 and
        /// 398.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IExpressionManagerImplementation CreateExpressionManagerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardLayerSetImplementation CreateBoardLayerSetImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardLayerSetManagerImplementation CreateBoardLayerSetManagerImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 399, offset 3192 on 64-bit. The via-manager creator is followed by two grid-manager
        /// creators in slots 400 and 401.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaManagerImplementation CreateViaManagerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGridManagerImplementation CreateGridManagerImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGridManagerPcbLibImplementation CreateGridManagerPcbLibImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 402 starts the placement-guide and grid creators, which run to slot 415 in the
        /// declared order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlacementGuides_IteratorImplementation CreatePlacementGuides_IteratorImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlacementGuideImplementation CreatePlacementGuideImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlacementGridImplementation CreatePlacementGridImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slots 405 through 409 hold five grid creators: the cartesian, default-board-grid proxy,
        /// polar, and the two MCAD variants.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICartesianGridImplementation CreateCartesianGridImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDefaultBoardGridProxyImplementation CreateDefaultBoardGridProxyImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolarGridImplementation CreatePolarGridImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMCADCartesianGridImplementation CreateMCADCartesianGridImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMCADPolarGridImplementation CreateMCADPolarGridImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRealPlacementGuideImplementation CreateRealPlacementGuideImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlacementGuideLineImplementation CreatePlacementGuideLineImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlacementGuideGPCPolyImplementation CreatePlacementGuideGPCPolyImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlacementGuideSnapPointImplementation CreatePlacementGuideSnapPointImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlacementGuideArcImplementation CreatePlacementGuideArcImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 415, offset 3320 on 64-bit. This is the last of the 417 IntPtr-taking methods
        /// before the entries with other signatures.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRouteGuideDataImplementation CreateRouteGuideDataImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 416, and the only method whose argument is a COM interface rather than an IntPtr.
        /// The caller passes an IPCB_Net pointer directly, so the native shape is HRESULT
        /// (IPCB_Net* argNet, IGraphBasedNetBuild** result). [In] matches the default for a
        /// by-value parameter, so data flows only into the callee. A callee that keeps the net
        /// beyond the call must hold its own reference. The type is written with its RT_PCB prefix
        /// because no using directive imports that namespace.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphBasedNetBuild CreateGraphBasedNetBuild([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Net argNet);
        /// <summary>
        /// Slots 417 through 419 hold the three parameterless creators. Natively each is HRESULT
        /// (IXxx** result). Calling one of them with the one-pointer argument shape of its
        /// neighbours would not match that native signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDatamodelCompatibility CreateDatamodelCompatibility();
        /// <summary>
        /// Slot 418, offset 3344 on 64-bit. It takes no argument, so any state the returned object
        /// needs cannot come through this call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGlobalVariables CreateGlobalVariables();
        [return: MarshalAs(UnmanagedType.Interface)]
        ITools CreateTools();
        /// <summary>
        /// Slot 420, and the return to the IntPtr-taking shape. The violation getter, violation
        /// report and union names creators take slots 420 through 422.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IViolationGetterImplementation CreateViolationGetterImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViolationReportImplementation CreateViolationReportImplementation(IntPtr argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IUnionNamesImplementation CreateUnionNamesImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// Slot 423, offset 3384 on 64-bit. It follows the same single-IntPtr shape as the rest.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IThickDiffPairTrackImplementation CreateThickDiffPairTrackImplementation(IntPtr argNativeWrapper);
        /// <summary>
        /// This is the last entry, at slot 424, which makes the vtable 425 entries long: 3400 bytes
        /// on 64-bit and 1700 on 32-bit. A method appended after this one leaves every existing
        /// slot in place. Anything added above it shifts every slot that follows.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IListHashContainerImplementation CreateListHashContainerImplementation(IntPtr argNativeWrapper);
    }
}
