/*
 * Declares a COM interface of 417 Create methods, each taking one implementation object typed by
 * an interface from another namespace and returning a pointer-sized integer. A call passes argImpl
 * across the interop boundary as an interface pointer, and the implementer computes the integer.
 * The marshaler passes the integer back unchanged, so its meaning is settled between the two sides
 * alone. The interface keeps no state of its own. Because it is IUnknown-based, clients reach each
 * method by vtable position: QueryInterface, AddRef and Release fill slots 0 to 2, so the order
 * below fixes slots 3 through 419.
 */
using System.Runtime.InteropServices;

namespace NativeWrapperFactory_intf 
{
	/* Interface Classes */
	/// <summary>
	/// Interface for NativeWrapperFactory
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("0C4B34B6-A436-47E1-A5C6-F2208BB0C737")]
	public interface INativeWrapperFactory
	{
			/// <summary>
			/// First entry, at vtable slot 3. Without PreserveSig the runtime maps each method here
			/// to a native signature that returns an HRESULT and delivers the nint through a
			/// trailing out-pointer, roughly HRESULT
			/// CreateContainedObjectWrapper(IContainedObjectImplementation* argImpl, intptr_t*
			/// result). A failure HRESULT reaching a managed caller is raised as an exception, and
			/// no value is returned. An exception escaping a managed implementer becomes a failure
			/// HRESULT for a native caller, so an ArgumentException arrives as 0x80070057. A
			/// success code such as S_FALSE (1) throws nothing.
			/// </summary>
			nint CreateContainedObjectWrapper([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argImpl);
			/// <summary>
			/// argImpl is marshalled as a pointer to its declared interface, here
			/// ICoordinatesImplementation. UnmanagedType.Interface is already the default for
			/// interface-typed parameters, whereas UnmanagedType.IUnknown or
			/// UnmanagedType.IDispatch would hand the callee a different pointer that it could not
			/// call through as this interface. A null argImpl crosses as a null interface pointer,
			/// and nothing in this declaration rejects it, so each implementer decides what null
			/// means. [In] means nothing is copied back: reassigning argImpl inside the callee
			/// never alters the caller's reference.
			/// </summary>
			nint CreateCoordinatesWrapper([In, MarshalAs(UnmanagedType.Interface)] Coordinates_intf.ICoordinatesImplementation argImpl);
			nint CreatePrimitiveWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argImpl);
			nint CreateGroupWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argImpl);
			nint CreateGroupContainerWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupContainerImplementation argImpl);
			nint CreateObjectClassWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IObjectClassImplementation argImpl);
			nint CreateObjectClassClusterWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IObjectClassClusterImplementation argImpl);
			nint CreateComponentSubSetClassWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IComponentSubSetClassImplementation argImpl);
			nint CreateTopSideComponentClassWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.ITopSideComponentClassImplementation argImpl);
			nint CreateBottomSideComponentClassWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IBottomSideComponentClassImplementation argImpl);
			nint CreateInsideBoardComponentClassWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IInsideBoardComponentClassImplementation argImpl);
			nint CreateOutsideBoardComponentClassWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IOutsideBoardComponentClassImplementation argImpl);
			nint CreateKeepoutPrimitiveWrapper([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IKeepoutPrimitiveImplementation argImpl);
			/// <summary>
			/// Track, arc, fill and text each come from their own namespace and sit at slots 16 to
			/// 19. Clients bind by slot, so inserting a method anywhere above shifts every later
			/// entry by one. With one method added before this line, CreateTrackWrapper moves to
			/// slot 17. A native client built against the current layout that calls slot 17 for
			/// CreateArcWrapper would then reach CreateTrackWrapper, passing an argument of the
			/// wrong interface type. COM treats one IID as naming one fixed layout, and appending
			/// after the last entry leaves every existing slot where it is.
			/// </summary>
			nint CreateTrackWrapper([In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argImpl);
			nint CreateArcWrapper([In, MarshalAs(UnmanagedType.Interface)] Arcobj_intf.IArcImplementation argImpl);
			nint CreateFillWrapper([In, MarshalAs(UnmanagedType.Interface)] Fillobj_intf.IFillImplementation argImpl);
			nint CreateTextWrapper([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argImpl);
			/// <summary>
			/// The two EmbeddedBoardobj_intf entries sit at slots 20 and 21. Each parameter type
			/// carries a namespace prefix that the compiler resolves starting inside
			/// NativeWrapperFactory_intf and working outward. Declaring a namespace or type named
			/// EmbeddedBoardobj_intf, or any other first segment used here, inside
			/// NativeWrapperFactory_intf would silently rebind these references and change which
			/// interface crosses the COM boundary.
			/// </summary>
			nint CreateCustomPrimitiveIteratorFilterEmbeddedBoardWrapper([In, MarshalAs(UnmanagedType.Interface)] EmbeddedBoardobj_intf.ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation argImpl);
			nint CreateEmbeddedBoardWrapper([In, MarshalAs(UnmanagedType.Interface)] EmbeddedBoardobj_intf.IEmbeddedBoardImplementation argImpl);
			nint CreateRectangularPrimitiveWrapper([In, MarshalAs(UnmanagedType.Interface)] RectObj_intf.IRectangularPrimitiveImplementation argImpl);
			/// <summary>
			/// SplitPlaneObj_intf supplies the three entries at slots 23 to 25, and
			/// PolyRegionObj_intf the next two. Under COM rules argImpl is lent for the duration of
			/// the call only: the caller holds its reference until the call returns. A native
			/// implementer that stores the pointer past that point has to AddRef it and Release it
			/// later. A managed implementer receiving a native object gets a runtime callable
			/// wrapper that holds its own reference until it is collected or freed with
			/// Marshal.ReleaseComObject.
			/// </summary>
			nint CreateSplitPlaneWrapper([In, MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.ISplitPlaneImplementation argImpl);
			nint CreatePolyRegionTileWrapper([In, MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.IPolyRegionTileImplementation argImpl);
			nint CreateSplitPlaneRegionWrapper([In, MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.ISplitPlaneRegionImplementation argImpl);
			nint CreateCoordPointListWrapper([In, MarshalAs(UnmanagedType.Interface)] PolyRegionObj_intf.ICoordPointListImplementation argImpl);
			nint CreatePolyRegionWrapper([In, MarshalAs(UnmanagedType.Interface)] PolyRegionObj_intf.IPolyRegionImplementation argImpl);
			nint CreateFromToWrapper([In, MarshalAs(UnmanagedType.Interface)] Fromtobj_intf.IFromToImplementation argImpl);
			nint CreateBoardRegionWrapper([In, MarshalAs(UnmanagedType.Interface)] BoardRegionObj_intf.IBoardRegionImplementation argImpl);
			nint CreateComponentBodyWrapper([In, MarshalAs(UnmanagedType.Interface)] ComponentBodyObj_intf.IComponentBodyImplementation argImpl);
			/// <summary>
			/// Five Polyobj_intf entries follow at slots 31 to 35. The returned nint is blittable,
			/// so the runtime neither converts nor counts it, and it is invisible to the garbage
			/// collector and to COM reference counting. If the value identifies something the
			/// implementer allocated, releasing it falls to whatever agreement the two sides keep
			/// outside this interface. A managed caller that holds only the nint keeps nothing
			/// alive by holding it.
			/// </summary>
			nint CreateAbstractPolygonWrapper([In, MarshalAs(UnmanagedType.Interface)] Polyobj_intf.IAbstractPolygonImplementation argImpl);
			nint CreatePourablePolygonWrapper([In, MarshalAs(UnmanagedType.Interface)] Polyobj_intf.IPourablePolygonImplementation argImpl);
			nint CreateSignalLayerPolygonWrapper([In, MarshalAs(UnmanagedType.Interface)] Polyobj_intf.ISignalLayerPolygonImplementation argImpl);
			nint CreateCoverlayOutlinePolygonWrapper([In, MarshalAs(UnmanagedType.Interface)] Polyobj_intf.ICoverlayOutlinePolygonImplementation argImpl);
			nint CreateSignalPlaneLayerPolygonWrapper([In, MarshalAs(UnmanagedType.Interface)] Polyobj_intf.ISignalPlaneLayerPolygonImplementation argImpl);
			/// <summary>
			/// BoardOutlineObj_intf has three entries at slots 36 to 38. nint is four bytes in a
			/// 32-bit process and eight in a 64-bit one, so the native result must be pointer-sized
			/// as well. In a 64-bit process, a value such as 0x0000000100000000 read back through a
			/// 32-bit integer becomes 0, losing its upper half.
			/// </summary>
			nint CreateSplitBoardRegionLineWrapper([In, MarshalAs(UnmanagedType.Interface)] BoardOutlineObj_intf.ISplitBoardRegionLineImplementation argImpl);
			nint CreateSplitBoardRegionArcPolylineWrapper([In, MarshalAs(UnmanagedType.Interface)] BoardOutlineObj_intf.ISplitBoardRegionArcPolylineImplementation argImpl);
			nint CreateBoardOutlineWrapper([In, MarshalAs(UnmanagedType.Interface)] BoardOutlineObj_intf.IBoardOutlineImplementation argImpl);
			nint CreateBendingLineWrapper([In, MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argImpl);
			nint CreateAnchorPointWrapper([In, MarshalAs(UnmanagedType.Interface)] SplitPolyLineAbstractObj_intf.IAnchorPointImplementation argImpl);
			nint CreateSplitPolyLineAbstractWrapper([In, MarshalAs(UnmanagedType.Interface)] SplitPolyLineAbstractObj_intf.ISplitPolyLineAbstractImplementation argImpl);
			nint CreateTilePolyRegionWrapper([In, MarshalAs(UnmanagedType.Interface)] TilePolyRegionObj_intf.ITilePolyRegionImplementation argImpl);
			/// <summary>
			/// These two entries, at slots 43 and 44, name a nested namespace,
			/// BrokenNetAnalyzer.Primitives_intf, so BrokenNetAnalyzer is the segment the outward
			/// lookup has to find. ComVisible(true) on the interface makes it visible to COM even
			/// when the assembly sets ComVisible(false), and exporting the assembly to a type
			/// library includes it. Each argument interface's own visibility is set where that
			/// interface is declared.
			/// </summary>
			nint CreateSingleLayerPadWrapper([In, MarshalAs(UnmanagedType.Interface)] BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadImplementation argImpl);
			nint CreateSingleLayerPadConnectedToInternalPlaneWrapper([In, MarshalAs(UnmanagedType.Interface)] BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadConnectedToInternalPlaneImplementation argImpl);
			nint CreateConnectionWrapper([In, MarshalAs(UnmanagedType.Interface)] Connobj_intf.IConnectionImplementation argImpl);
			nint CreateJumperConnectionWrapper([In, MarshalAs(UnmanagedType.Interface)] Connobj_intf.IJumperConnectionImplementation argImpl);
			nint CreatePinPairWrapper([In, MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation argImpl);
			nint CreateDifferentialPairWrapper([In, MarshalAs(UnmanagedType.Interface)] DifferentialPairObj_intf.IDifferentialPairImplementation argImpl);
			nint CreateClipBoardWrapper([In, MarshalAs(UnmanagedType.Interface)] ClipBoardObj_intf.IClipBoardImplementation argImpl);
			nint CreateCoordinateWrapper([In, MarshalAs(UnmanagedType.Interface)] Coordobj_intf.ICoordinateImplementation argImpl);
			/// <summary>
			/// Complib_intf appears as three entries at slots 51 to 53, then again at slots 56 and
			/// 57 after PrimitiveCounter_intf and BoardFabInfo_intf. Entries are ordered by slot,
			/// not grouped by namespace, and that order carries meaning for native callers. Moving
			/// the later pair up beside these would renumber slots 54 to 57 and break clients bound
			/// to the current numbers.
			/// </summary>
			nint CreateDimensionsStorageWrapper([In, MarshalAs(UnmanagedType.Interface)] Complib_intf.IDimensionsStorageImplementation argImpl);
			nint CreateLibComponentWrapper([In, MarshalAs(UnmanagedType.Interface)] Complib_intf.ILibComponentImplementation argImpl);
			nint CreateSmartUnionsStorageWrapper([In, MarshalAs(UnmanagedType.Interface)] Complib_intf.ISmartUnionsStorageImplementation argImpl);
			nint CreatePrimitiveCounterWrapper([In, MarshalAs(UnmanagedType.Interface)] PrimitiveCounter_intf.IPrimitiveCounterImplementation argImpl);
			nint CreateBoardFabInfoWrapper([In, MarshalAs(UnmanagedType.Interface)] BoardFabInfo_intf.IBoardFabInfoImplementation argImpl);
			nint CreatePCBComponentLibraryWrapper([In, MarshalAs(UnmanagedType.Interface)] Complib_intf.IPCBComponentLibraryImplementation argImpl);
			nint CreatePCBComponentLibraryNoServerDocumentWrapper([In, MarshalAs(UnmanagedType.Interface)] Complib_intf.IPCBComponentLibraryNoServerDocumentImplementation argImpl);
			nint CreateEmbeddedWrapper([In, MarshalAs(UnmanagedType.Interface)] Embedobj_intf.IEmbeddedImplementation argImpl);
			nint CreateNonIntrusiveGroupWrapper([In, MarshalAs(UnmanagedType.Interface)] NonIntrusiveGroupObj_intf.INonIntrusiveGroupImplementation argImpl);
			nint CreateViaClusterWrapper([In, MarshalAs(UnmanagedType.Interface)] ViaClusterObj_intf.IViaClusterImplementation argImpl);
			nint CreateBoardWrapper([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argImpl);
			nint CreatePositiveMaskWrapper([In, MarshalAs(UnmanagedType.Interface)] PositiveMaskObj_intf.IPositiveMaskImplementation argImpl);
			nint CreatePCBSheetWrapper([In, MarshalAs(UnmanagedType.Interface)] SheetObj_intf.IPCBSheetImplementation argImpl);
			/// <summary>
			/// AdditionalPrimitive3DInformation_intf provides the five entries at slots 64 to 68.
			/// InterfaceIsIUnknown gives this interface no IDispatch members. Late-bound clients
			/// that look methods up by name, such as those going through IDispatch::GetIDsOfNames,
			/// therefore cannot reach these entries or any others. Callers need a vtable binding
			/// from a header or type library that matches this exact layout.
			/// </summary>
			nint Create3DDataWrapper([In, MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DDataImplementation argImpl);
			nint Create3DTrackDataWrapper([In, MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DTrackDataImplementation argImpl);
			nint Create3DGroupDataWrapper([In, MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation argImpl);
			nint Create3DCompDataWrapper([In, MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DCompDataImplementation argImpl);
			nint Create3DRegionDataWrapper([In, MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation argImpl);
			/// <summary>
			/// Dimenobj_intf supplies the next 21 entries, slots 69 to 89. A managed caller that
			/// casts a COM object to INativeWrapperFactory makes the runtime call QueryInterface
			/// with the IID from the Guid attribute. If the object does not answer to that IID,
			/// E_NOINTERFACE comes back and the cast throws InvalidCastException, whatever methods
			/// the object actually has.
			/// </summary>
			nint CreatePositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IPositionerImplementation argImpl);
			nint CreateDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IDimensionImplementation argImpl);
			nint CreateLinearDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILinearDimensionImplementation argImpl);
			nint CreateAngularDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IAngularDimensionImplementation argImpl);
			nint CreateRadialDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IRadialDimensionImplementation argImpl);
			nint CreateLeaderDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILeaderDimensionImplementation argImpl);
			nint CreateDatumDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IDatumDimensionImplementation argImpl);
			nint CreateBaselineDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IBaselineDimensionImplementation argImpl);
			nint CreateCenterDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ICenterDimensionImplementation argImpl);
			nint CreateOriginalDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IOriginalDimensionImplementation argImpl);
			nint CreateLinearDiameterDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILinearDiameterDimensionImplementation argImpl);
			nint CreateRadialDiameterDimensionWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IRadialDiameterDimensionImplementation argImpl);
			nint CreateLinearPositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILinearPositionerImplementation argImpl);
			nint CreateAngularPositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IAngularPositionerImplementation argImpl);
			nint CreateRadialPositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IRadialPositionerImplementation argImpl);
			nint CreateCenterPositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ICenterPositionerImplementation argImpl);
			nint CreateLeaderPositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILeaderPositionerImplementation argImpl);
			nint CreateDatumPositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IDatumPositionerImplementation argImpl);
			nint CreateBaselinePositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IBaselinePositionerImplementation argImpl);
			nint CreateLinearDiameterPositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILinearDiameterPositionerImplementation argImpl);
			nint CreateRadialDiameterPositionerWrapper([In, MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IRadialDiameterPositionerImplementation argImpl);
			/// <summary>
			/// The 99 entries from here through slot 188 take types from namespaces whose names all
			/// contain Violation, and this one starts them at slot 90. When a managed class
			/// implements INativeWrapperFactory and a managed caller uses it directly, none of the
			/// marshalling above applies. argImpl is then the same object, no HRESULT translation
			/// happens, and exceptions propagate unchanged. The COM rules bind only once a call
			/// crosses to or from native code.
			/// </summary>
			nint CreateViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argImpl);
			nint CreateClearanceViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ClearanceViolation_intf.IClearanceViolationImplementation argImpl);
			nint CreateBaseCustomDrawnViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation argImpl);
			nint CreateCenteredCustomDrawnViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation argImpl);
			/// <summary>
			/// At slot 94, the namespace is UnpouredPolygonViolation_intf but the type, and
			/// therefore the method, is named ModifiedPolygonViolation, because names follow the
			/// type. The same holds later for Rule_UnpouredPolygon_intf, whose entry is
			/// CreateModifiedPolygonRuleWrapper, so searching by namespace name alone finds neither
			/// method.
			/// </summary>
			nint CreateModifiedPolygonViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] UnpouredPolygonViolation_intf.IModifiedPolygonViolationImplementation argImpl);
			nint CreateNetAntennaeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] NetAntennaViolation_intf.INetAntennaeViolationImplementation argImpl);
			/// <summary>
			/// MinimumWidthViolation_intf contributes eight entries, slots 96 to 103, two of which
			/// start with MaxWidth. The namespace name does not limit the type names it holds.
			/// </summary>
			nint CreateMinWidthViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthViolationImplementation argImpl);
			nint CreateMinWidthStubTrackViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubTrackViolationImplementation argImpl);
			nint CreateMinWidthStubArcViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubArcViolationImplementation argImpl);
			nint CreateMinWidthStubFillViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubFillViolationImplementation argImpl);
			nint CreateMinWidthStubViaViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubViaViolationImplementation argImpl);
			nint CreateMinWidthStubPadViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubPadViolationImplementation argImpl);
			nint CreateMaxWidthTrackViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMaxWidthTrackViolationImplementation argImpl);
			nint CreateMaxWidthArcViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMaxWidthArcViolationImplementation argImpl);
			/// <summary>
			/// Each of these six entries, slots 104 to 109, takes its type from a separate SI_
			/// namespace. Five more SI_ entries appear later, two at slots 118 and 119 and three at
			/// slots 186 to 188, for eleven such namespaces in all. Where a namespace says
			/// FallingEdge or RisingEdge and the type says FallEdge or RiseEdge, the method uses
			/// the type's spelling.
			/// </summary>
			nint CreateSI_MaxOvershootRiseViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_MaxOvershootRiseViolation_intf.ISI_MaxOvershootRiseViolationImplementation argImpl);
			nint CreateSI_MaxSignalBaseValueViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_MaxSignalBaseValueViolation_intf.ISI_MaxSignalBaseValueViolationImplementation argImpl);
			nint CreateSI_MaxSlopeRisingEdgeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_MaxSlopeRisingEdgeViolation_intf.ISI_MaxSlopeRisingEdgeViolationImplementation argImpl);
			nint CreateSI_MaxUndershootFallViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_MaxUndershootFallViolation_intf.ISI_MaxUndershootFallViolationImplementation argImpl);
			nint CreateSI_MaxUndershootRiseViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_MaxUndershootRiseViolation_intf.ISI_MaxUndershootRiseViolationImplementation argImpl);
			nint CreateSI_MinSignalTopValueViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_MinSignalTopValueViolation_intf.ISI_MinSignalTopValueViolationImplementation argImpl);
			nint CreateStarvedThermalViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] StarvedThermalViolation_intf.IStarvedThermalViolationImplementation argImpl);
			nint CreateWirebondLengthViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] WirebondLengthViolation_intf.IWirebondLengthViolationImplementation argImpl);
			/// <summary>
			/// CreatePhaseMatchingViolatedAreaWrapper, at slot 112, is the one entry in the
			/// violation block whose method name lacks the word Violation. It shares
			/// MatchedNetLengthsViolation_intf with the next entry.
			/// </summary>
			nint CreatePhaseMatchingViolatedAreaWrapper([In, MarshalAs(UnmanagedType.Interface)] MatchedNetLengthsViolation_intf.IPhaseMatchingViolatedAreaImplementation argImpl);
			nint CreateMatchedNetLengthsViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MatchedNetLengthsViolation_intf.IMatchedNetLengthsViolationImplementation argImpl);
			nint CreateMaximumViaCountViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaximumViaCountViolation_intf.IMaximumViaCountViolationImplementation argImpl);
			nint CreateMaxMinLengthViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaxMinLengthViolation_intf.IMaxMinLengthViolationImplementation argImpl);
			nint CreateRoomConfinementViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] RoomConfinementViolation_intf.IRoomConfinementViolationImplementation argImpl);
			nint CreateRoutingNeckDownViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] RoutingNeckDownViolation_intf.IRoutingNeckDownViolationImplementation argImpl);
			nint CreateSI_MaxMinImpedanceViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_MaxMinImpedanceViolation_intf.ISI_MaxMinImpedanceViolationImplementation argImpl);
			nint CreateSI_MaxOvershootFallViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_MaxOvershootFallViolation_intf.ISI_MaxOvershootFallViolationImplementation argImpl);
			nint CreateTestpointSingleObjViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITestpointSingleObjViolationImplementation argImpl);
			nint CreateTestpointSingleObjSizeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITestpointSingleObjSizeViolationImplementation argImpl);
			nint CreateTPUViolation_IllegalTentedWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_IllegalTentedImplementation argImpl);
			nint CreateTPUViolation_MissingStyleRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_MissingStyleRuleImplementation argImpl);
			nint CreateTPUViolation_MissingSingleTPWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_MissingSingleTPImplementation argImpl);
			nint CreateTPUViolation_IllegalTPWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_IllegalTPImplementation argImpl);
			nint CreateTPUViolation_MissingLeafTPWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_MissingLeafTPImplementation argImpl);
			nint CreateTPUViolation_IllegalNonLeafTPWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_IllegalNonLeafTPImplementation argImpl);
			nint CreateTPSViolation_MinMaxHoleSizeWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_MinMaxHoleSizeImplementation argImpl);
			nint CreateTPSViolation_MinMaxShapeSizeWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_MinMaxShapeSizeImplementation argImpl);
			nint CreateTPSViolation_IllegalTPSideWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_IllegalTPSideImplementation argImpl);
			nint CreateTPSViolation_IllegalObjSideWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_IllegalObjSideImplementation argImpl);
			nint CreateTPSViolation_OffGridWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_OffGridImplementation argImpl);
			nint CreateTPSViolation_IllegalUnderCompWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_IllegalUnderCompImplementation argImpl);
			nint CreateTPSViolation_MinSpacingWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_MinSpacingImplementation argImpl);
			nint CreateTPSViolation_CompBodyClrncWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_CompBodyClrncImplementation argImpl);
			nint CreateTPSViolation_BoardEdgeClrncWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_BoardEdgeClrncImplementation argImpl);
			nint CreateTPSViolation_PadHoleClrncWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_PadHoleClrncImplementation argImpl);
			nint CreateTPSViolation_ViaHoleClrncWrapper([In, MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_ViaHoleClrncImplementation argImpl);
			nint CreatePermittedLayersViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] PermittedLayersViolation_intf.IPermittedLayersViolationImplementation argImpl);
			nint CreateRoutingLayersViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] RoutingLayersViolation_intf.IRoutingLayersViolationImplementation argImpl);
			nint CreateHoleToHoleViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] HoleToHoleViolation_intf.IHoleToHoleViolationImplementation argImpl);
			nint CreateMinimumAnnularRingViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinimumAnnularRingViolation_intf.IMinimumAnnularRingViolationImplementation argImpl);
			nint CreateMinSolderMaskSliverViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MinSolderMaskSliverViolation_intf.IMinSolderMaskSliverViolationImplementation argImpl);
			nint CreateSilkToSolderMaskClearanceViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SilkToSolderMaskClearanceViolation_intf.ISilkToSolderMaskClearanceViolationImplementation argImpl);
			nint CreateSMDToCornerViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SMDToCornerViolation_intf.ISMDToCornerViolationImplementation argImpl);
			nint CreateWirebondMarginViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] WirebondMarginViolation_intf.IWirebondMarginViolationImplementation argImpl);
			nint CreateWirebondWireToWireViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] WirebondWireToWireViolation_intf.IWirebondWireToWireViolationImplementation argImpl);
			nint CreateZAxisClearanceViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ZAxisClearanceViolation_intf.IZAxisClearanceViolationImplementation argImpl);
			nint CreateUnconnectedPinViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] UnconnectedPinViolation_intf.IUnconnectedPinViolationImplementation argImpl);
			nint CreateAcuteAngleViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] AcuteAngleViolation_intf.IAcuteAngleViolationImplementation argImpl);
			nint CreateBackdrillViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] BackdrillViolation_intf.IBackdrillViolationImplementation argImpl);
			nint CreateBoardOutlineClearanceViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] BoardOutlineClearanceViolation_intf.IBoardOutlineClearanceViolationImplementation argImpl);
			nint CreateCreepageViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] CreepageViolation_intf.ICreepageViolationImplementation argImpl);
			nint CreateMaxMinComponentHeightViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaxMinComponentHeightViolation_intf.IMaxMinComponentHeightViolationImplementation argImpl);
			nint CreateReturnPathViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ReturnPathViolation_intf.IReturnPathViolationImplementation argImpl);
			nint CreateRoutingTopologyViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] RoutingTopologyViolation_intf.IRoutingTopologyViolationImplementation argImpl);
			nint CreateRoutingViaStyleViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] RoutingViaStyleViolation_intf.IRoutingViaStyleViolationImplementation argImpl);
			nint CreateShortCircuitViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ShortCircuitViolation_intf.IShortCircuitViolationImplementation argImpl);
			nint CreateSMDPADEntryViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SMDPADEntryViolation_intf.ISMDPADEntryViolationImplementation argImpl);
			nint CreateDaisyChainStubViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] DaisyChainStubViolation_intf.IDaisyChainStubViolationImplementation argImpl);
			nint CreateLayerPairsViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerPairsViolation_intf.ILayerPairsViolationImplementation argImpl);
			nint CreateViaLayerPairsViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerPairsViolation_intf.IViaLayerPairsViolationImplementation argImpl);
			nint CreatePadLayerPairsViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerPairsViolation_intf.IPadLayerPairsViolationImplementation argImpl);
			/// <summary>
			/// MaxMinHoleSizeViolation_intf gives the seven entries at slots 164 to 170. Their
			/// names differ only in one middle part, such as Via, PadSlotHeight, PadSlotWidth,
			/// PadRndHole, PadSqHole or Counter. A one-slot mismatch in a native table here would
			/// still land on a call that looks nearly right, while passing an argument of the
			/// neighbouring interface type.
			/// </summary>
			nint CreateMaxMinHoleSizeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinHoleSizeViolationImplementation argImpl);
			nint CreateMaxMinViaHoleSizeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinViaHoleSizeViolationImplementation argImpl);
			nint CreateMaxMinPadSlotHeightViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinPadSlotHeightViolationImplementation argImpl);
			nint CreateMaxMinPadSlotWidthViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinPadSlotWidthViolationImplementation argImpl);
			nint CreateMaxMinPadRndHoleSizeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinPadRndHoleSizeViolationImplementation argImpl);
			nint CreateMaxMinPadSqHoleSizeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinPadSqHoleSizeViolationImplementation argImpl);
			nint CreateMaxMinCounterHoleSizeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinCounterHoleSizeViolationImplementation argImpl);
			nint CreateParallelSegmentViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ParallelSegmentViolation_intf.IParallelSegmentViolationImplementation argImpl);
			nint CreateEmptyParallelSegmentViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ParallelSegmentViolation_intf.IEmptyParallelSegmentViolationImplementation argImpl);
			nint CreateDiffPairsViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] DifferentialPairsViolation_intf.IDiffPairsViolationImplementation argImpl);
			nint CreateSilkToSilkClearanceViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SilkToSilkClearanceViolation_intf.ISilkToSilkClearanceViolationImplementation argImpl);
			nint CreateSilkToBoardRegionClearanceViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SilkToSilkClearanceViolation_intf.ISilkToBoardRegionClearanceViolationImplementation argImpl);
			nint CreateSMDNeckDownViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SMDNeckDownViolation_intf.ISMDNeckDownViolationImplementation argImpl);
			nint CreateSMDToPlaneViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SMDToPlaneViolation_intf.ISMDToPlaneViolationImplementation argImpl);
			nint CreateViaUnderSMDViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ViaUnderSMDViolation_intf.IViaUnderSMDViolationImplementation argImpl);
			nint CreatePadUnderSMDViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ViaUnderSMDViolation_intf.IPadUnderSMDViolationImplementation argImpl);
			nint CreateDisconnectedSubnetsViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] BrokenNetViolation_intf.IDisconnectedSubnetsViolationImplementation argImpl);
			nint CreateUnplatedPadViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] BrokenNetViolation_intf.IUnplatedPadViolationImplementation argImpl);
			nint CreateBrokenSplitPlaneViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] BrokenSplitPlaneViolation_intf.IBrokenSplitPlaneViolationImplementation argImpl);
			nint CreateDeadCopperSplitPlaneViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] BrokenSplitPlaneViolation_intf.IDeadCopperSplitPlaneViolationImplementation argImpl);
			nint CreateComponentClearanceViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ComponentClearanceViolation_intf.IComponentClearanceViolationImplementation argImpl);
			nint CreateComponentClearance1ViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] ComponentClearanceViolation_intf.IComponentClearance1ViolationImplementation argImpl);
			nint CreateSI_FlightTimeFallEdgeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_FlightTimeFallingEdgeViolation_intf.ISI_FlightTimeFallEdgeViolationImplementation argImpl);
			nint CreateSI_FlightTimeRiseEdgeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_FlightTimeRisingEdgeViolation_intf.ISI_FlightTimeRiseEdgeViolationImplementation argImpl);
			nint CreateSI_MaxSlopeFallEdgeViolationWrapper([In, MarshalAs(UnmanagedType.Interface)] SI_MaxSlopeFallingEdgeViolation_intf.ISI_MaxSlopeFallEdgeViolationImplementation argImpl);
			/// <summary>
			/// LayerObj_intf supplies 21 entries in a row, slots 189 to 209, the same length as the
			/// Dimenobj_intf run.
			/// </summary>
			nint CreateLayerObjectWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argImpl);
			nint CreatePhysicalLayerWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IPhysicalLayerImplementation argImpl);
			nint CreateMechanicalLayerWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IMechanicalLayerImplementation argImpl);
			nint CreateCoverlayOutlineLayerWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ICoverlayOutlineLayerImplementation argImpl);
			nint CreateDielectricLayerWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDielectricLayerImplementation argImpl);
			nint CreateSolderMaskLayerWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ISolderMaskLayerImplementation argImpl);
			nint CreateOverlayLayerWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IOverlayLayerImplementation argImpl);
			nint CreatePasteMaskLayerWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IPasteMaskLayerImplementation argImpl);
			nint CreateElectricalLayerWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IElectricalLayerImplementation argImpl);
			nint CreateInternalPlaneWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IInternalPlaneImplementation argImpl);
			nint CreateSignalLayerWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ISignalLayerImplementation argImpl);
			nint CreateDrillLayerPairSubstacksWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDrillLayerPairSubstacksImplementation argImpl);
			nint CreateDrillLayerPairWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDrillLayerPairImplementation argImpl);
			nint CreateCounterHoleDrillWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ICounterHoleDrillImplementation argImpl);
			nint CreateLayerPairListWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerPairListImplementation argImpl);
			nint CreateMechanicalLayerPairsWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IMechanicalLayerPairsImplementation argImpl);
			nint CreateImpedanceProfileWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IImpedanceProfileImplementation argImpl);
			nint CreateTraceImpedanceWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ITraceImpedanceImplementation argImpl);
			nint CreateLayerStackWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argImpl);
			nint CreateBoardLayerStackWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IBoardLayerStackImplementation argImpl);
			nint CreateMasterLayerStackWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IMasterLayerStackImplementation argImpl);
			/// <summary>
			/// Compobj_intf, Netobj_intf, Padobj_intf and Viaobj_intf follow the layer block at
			/// slots 210 to 214, with Padobj_intf taking two of them.
			/// </summary>
			nint CreateCompWrapper([In, MarshalAs(UnmanagedType.Interface)] Compobj_intf.ICompImplementation argImpl);
			nint CreateNetWrapper([In, MarshalAs(UnmanagedType.Interface)] Netobj_intf.INetImplementation argImpl);
			nint CreateCalculatedPadFieldsWrapper([In, MarshalAs(UnmanagedType.Interface)] Padobj_intf.ICalculatedPadFieldsImplementation argImpl);
			nint CreatePadWrapper([In, MarshalAs(UnmanagedType.Interface)] Padobj_intf.IPadImplementation argImpl);
			nint CreateViaWrapper([In, MarshalAs(UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argImpl);
			nint CreateViaStyleParamsWrapper([In, MarshalAs(UnmanagedType.Interface)] ViaStyleParams_intf.IViaStyleParamsImplementation argImpl);
			nint CreateModelWrapper([In, MarshalAs(UnmanagedType.Interface)] Model_intf.IModelImplementation argImpl);
			nint CreateModelGenericWrapper([In, MarshalAs(UnmanagedType.Interface)] Model_intf.IModelGenericImplementation argImpl);
			nint CreateModelExtrudedWrapper([In, MarshalAs(UnmanagedType.Interface)] Model_intf.IModelExtrudedImplementation argImpl);
			nint CreateModelCylinderWrapper([In, MarshalAs(UnmanagedType.Interface)] Model_intf.IModelCylinderImplementation argImpl);
			nint CreateModelSphereWrapper([In, MarshalAs(UnmanagedType.Interface)] Model_intf.IModelSphereImplementation argImpl);
			nint CreateRealModelWrapper([In, MarshalAs(UnmanagedType.Interface)] Model_intf.IRealModelImplementation argImpl);
			nint CreatePolygonalShapeWrapper([In, MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argImpl);
			/// <summary>
			/// The three entries at slots 223 to 225 each take a type from a separate namespace:
			/// CustomShapeDonutParameters_intf, CustomShapeInfo_intf and
			/// CustomShapeRectParameters_intf.
			/// </summary>
			nint CreateCustomShapeDonutParametersWrapper([In, MarshalAs(UnmanagedType.Interface)] CustomShapeDonutParameters_intf.ICustomShapeDonutParametersImplementation argImpl);
			nint CreateCustomShapeInfoWrapper([In, MarshalAs(UnmanagedType.Interface)] CustomShapeInfo_intf.ICustomShapeInfoImplementation argImpl);
			nint CreateCustomShapeRectParametersWrapper([In, MarshalAs(UnmanagedType.Interface)] CustomShapeRectParameters_intf.ICustomShapeRectParametersImplementation argImpl);
			/// <summary>
			/// The twenty entries from here, slots 226 to 245, draw on ten namespaces. The three
			/// table groups order their singular and plural column entries differently.
			/// SmartUnionCustomTableObject_intf runs Columns, Column, Object at slots 235 to 237.
			/// DrillTableObject_intf runs Table, Columns, Column at 238 to 240, and
			/// LayerStackTableObject_intf runs Table, Column, Columns at 243 to 245. A native table
			/// must copy each order as written.
			/// </summary>
			nint CreateAbstractTunableSegmentListWrapper([In, MarshalAs(UnmanagedType.Interface)] AbstractAccordionObject_intf.IAbstractTunableSegmentListImplementation argImpl);
			nint CreateAccordionObjectWrapper([In, MarshalAs(UnmanagedType.Interface)] AccordionObject_intf.IAccordionObjectImplementation argImpl);
			nint CreateAccordionNetSignalCalculatorWrapper([In, MarshalAs(UnmanagedType.Interface)] AccordionObject_intf.IAccordionNetSignalCalculatorImplementation argImpl);
			nint CreateAccordionObjectDiffPairWrapper([In, MarshalAs(UnmanagedType.Interface)] AccordionObjectDiffPair_intf.IAccordionObjectDiffPairImplementation argImpl);
			nint CreateFakeAccordionWrapper([In, MarshalAs(UnmanagedType.Interface)] FakeAccordion_intf.IFakeAccordionImplementation argImpl);
			nint CreateSmartUnionObjectWrapper([In, MarshalAs(UnmanagedType.Interface)] SmartUnionObject_intf.ISmartUnionObjectImplementation argImpl);
			nint CreateMoveableSmartUnionObjectWrapper([In, MarshalAs(UnmanagedType.Interface)] SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation argImpl);
			nint CreateTunableDiffSegmentListWrapper([In, MarshalAs(UnmanagedType.Interface)] AccordionTunableObjectDiffPair_intf.ITunableDiffSegmentListImplementation argImpl);
			nint CreateTunableDiffTrackSegmentWrapper([In, MarshalAs(UnmanagedType.Interface)] AccordionTunableObjectDiffPair_intf.ITunableDiffTrackSegmentImplementation argImpl);
			nint CreateSmartUnionCustomTableColumnsWrapper([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation argImpl);
			nint CreateSmartUnionCustomTableColumnWrapper([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argImpl);
			nint CreateSmartUnionCustomTableObjectWrapper([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableObjectImplementation argImpl);
			nint CreateDrillTableWrapper([In, MarshalAs(UnmanagedType.Interface)] DrillTableObject_intf.IDrillTableImplementation argImpl);
			nint CreateDrillTableColumnsWrapper([In, MarshalAs(UnmanagedType.Interface)] DrillTableObject_intf.IDrillTableColumnsImplementation argImpl);
			nint CreateDrillTableColumnWrapper([In, MarshalAs(UnmanagedType.Interface)] DrillTableObject_intf.IDrillTableColumnImplementation argImpl);
			nint CreateTunableTrackSegmentWrapper([In, MarshalAs(UnmanagedType.Interface)] AccordionTunableObject_intf.ITunableTrackSegmentImplementation argImpl);
			nint CreateTunableSegmentListWrapper([In, MarshalAs(UnmanagedType.Interface)] AccordionTunableObject_intf.ITunableSegmentListImplementation argImpl);
			nint CreateLayerStackTableWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerStackTableObject_intf.ILayerStackTableImplementation argImpl);
			nint CreateLayerStackTableColumnWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerStackTableObject_intf.ILayerStackTableColumnImplementation argImpl);
			nint CreateLayerStackTableColumnsWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerStackTableObject_intf.ILayerStackTableColumnsImplementation argImpl);
			/// <summary>
			/// ReuseBlock_intf contributes four entries at slots 246 to 249.
			/// </summary>
			nint CreateReuseBlockWrapper([In, MarshalAs(UnmanagedType.Interface)] ReuseBlock_intf.IReuseBlockImplementation argImpl);
			nint CreateReuseBlockManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] ReuseBlock_intf.IReuseBlockManagerImplementation argImpl);
			nint CreateReuseBlockUnionMapperWrapper([In, MarshalAs(UnmanagedType.Interface)] ReuseBlock_intf.IReuseBlockUnionMapperImplementation argImpl);
			nint CreateReuseBlockSnippetWrapper([In, MarshalAs(UnmanagedType.Interface)] ReuseBlock_intf.IReuseBlockSnippetImplementation argImpl);
			nint CreateMultilineTextWrapper([In, MarshalAs(UnmanagedType.Interface)] MultilineTextObject_intf.IMultilineTextImplementation argImpl);
			nint CreateOLEMetaDataObjectWrapper([In, MarshalAs(UnmanagedType.Interface)] MetaDataSmartUnion_intf.IOLEMetaDataObjectImplementation argImpl);
			/// <summary>
			/// Five entries at slots 252 to 256 each take a type from a different namespace:
			/// ViaShielding_intf, ViaStitching_intf, RectangleToolObject_intf,
			/// ViaShielding_Options_intf and ViaStitching_Options_intf.
			/// </summary>
			nint CreateViaShieldingSUWrapper([In, MarshalAs(UnmanagedType.Interface)] ViaShielding_intf.IViaShieldingSUImplementation argImpl);
			nint CreateViaStitchingSUWrapper([In, MarshalAs(UnmanagedType.Interface)] ViaStitching_intf.IViaStitchingSUImplementation argImpl);
			nint CreateRectangleToolWrapper([In, MarshalAs(UnmanagedType.Interface)] RectangleToolObject_intf.IRectangleToolImplementation argImpl);
			nint CreateViaShieldingOptionsWrapper([In, MarshalAs(UnmanagedType.Interface)] ViaShielding_Options_intf.IViaShieldingOptionsImplementation argImpl);
			nint CreateViaStitchFloodOptionsWrapper([In, MarshalAs(UnmanagedType.Interface)] ViaStitching_Options_intf.IViaStitchFloodOptionsImplementation argImpl);
			/// <summary>
			/// From here to slot 328 sit 72 entries, starting at slot 257, whose argument
			/// namespaces all start with Rule_ except ClearanceRuleWrapper_intf. Rule and violation
			/// entries that share a stem are far apart. For example,
			/// CreateShortCircuitViolationWrapper is at slot 158 and this one is at 257, so a
			/// native table built by slot cannot assume related entries are adjacent.
			/// </summary>
			nint CreateShortCircuitConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_ShortCircuit_intf.IShortCircuitConstraintImplementation argImpl);
			nint CreateMaxMinWidthConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxMinWidth_intf.IMaxMinWidthConstraintImplementation argImpl);
			nint CreateComponentClearanceConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_ComponentClearance_intf.IComponentClearanceConstraintImplementation argImpl);
			nint CreateMatchedNetLengthsConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MatchedNetLengths_intf.IMatchedNetLengthsConstraintImplementation argImpl);
			nint CreateRoutingTopologyRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_RoutingTopology_intf.IRoutingTopologyRuleImplementation argImpl);
			nint CreateRoutingViaStyleRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_RoutingViaStyle_intf.IRoutingViaStyleRuleImplementation argImpl);
			nint CreatePowerPlaneConnectStyleRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_PowerPlaneConnectStyle_intf.IPowerPlaneConnectStyleRuleImplementation argImpl);
			nint CreatePowerPlaneClearanceRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_PowerPlaneClearance_intf.IPowerPlaneClearanceRuleImplementation argImpl);
			nint CreatePasteMaskExpansionRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_PasteMaskExpansion_intf.IPasteMaskExpansionRuleImplementation argImpl);
			nint CreateSolderMaskExpansionRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SolderMaskExpansion_intf.ISolderMaskExpansionRuleImplementation argImpl);
			nint CreatePolygonConnectStyleRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_PolygonConnectStyle_intf.IPolygonConnectStyleRuleImplementation argImpl);
			/// <summary>
			/// At slot 268, the doubled Wrapper comes from the naming pattern: the argument type
			/// already ends in WrapperImplementation, so Create and Wrapper add a second Wrapper.
			/// The PCBDMSupport, LayerHashWrapper_intf and one SpecialSpatialWarehouse_intf entry
			/// later show the same effect.
			/// </summary>
			nint CreateClearanceRuleWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] ClearanceRuleWrapper_intf.IClearanceRuleWrapperImplementation argImpl);
			nint CreateFanoutControlRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_FanoutControl_intf.IFanoutControlRuleImplementation argImpl);
			nint CreateMaxMinLengthConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxMinLength_intf.IMaxMinLengthConstraintImplementation argImpl);
			nint CreateConfinementRegionWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_Confinement_intf.IConfinementRegionImplementation argImpl);
			nint CreateConfinementConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_Confinement_intf.IConfinementConstraintImplementation argImpl);
			nint CreateBrokenNetRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_BrokenNet_intf.IBrokenNetRuleImplementation argImpl);
			nint CreateComponentRotationsRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_ComponentRotations_intf.IComponentRotationsRuleImplementation argImpl);
			nint CreateRuleFlightTime_RisingEdgeWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_FlightTimeRisingEdge_intf.IRuleFlightTime_RisingEdgeImplementation argImpl);
			nint CreateMaxMinHoleSizeConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxMinHoleSize_intf.IMaxMinHoleSizeConstraintImplementation argImpl);
			nint CreateRuleMaxSignalBaseValueWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxSignalBaseValue_intf.IRuleMaxSignalBaseValueImplementation argImpl);
			nint CreateMaxUndershootFallWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxUndershootFall_intf.IMaxUndershootFallImplementation argImpl);
			nint CreateMinimumSolderMaskSliverRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MinimumSolderMaskSliver_intf.IMinimumSolderMaskSliverRuleImplementation argImpl);
			nint CreateNetsToIgnoreRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_NetsToIgnore_intf.INetsToIgnoreRuleImplementation argImpl);
			nint CreateAcuteAngleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_AcuteAngle_intf.IAcuteAngleImplementation argImpl);
			nint CreateBackDrillingRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_BackDrilling_intf.IBackDrillingRuleImplementation argImpl);
			nint CreatePermittedLayersRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_PermittedLayers_intf.IPermittedLayersRuleImplementation argImpl);
			nint CreateRoutingPriorityRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_RoutingPriority_intf.IRoutingPriorityRuleImplementation argImpl);
			nint CreateSMDToCornerConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SMDToCorner_intf.ISMDToCornerConstraintImplementation argImpl);
			nint CreateHoleToHoleClearanceConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_HoleToHoleClearance_intf.IHoleToHoleClearanceConstraintImplementation argImpl);
			nint CreateMinimumAnnularRingWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MinimumAnnularRing_intf.IMinimumAnnularRingImplementation argImpl);
			nint CreateSilkToSolderMaskClearanceRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SilkToSolderMaskClearance_intf.ISilkToSolderMaskClearanceRuleImplementation argImpl);
			nint CreateSMDNeckDownConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SMDNeckDown_intf.ISMDNeckDownConstraintImplementation argImpl);
			nint CreateSMDToPlaneConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SMDToPlane_intf.ISMDToPlaneConstraintImplementation argImpl);
			nint CreateCreepageRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_Creepage_intf.ICreepageRuleImplementation argImpl);
			nint CreateMaxMinHeightConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxMinHeight_intf.IMaxMinHeightConstraintImplementation argImpl);
			nint CreateParallelSegmentConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_ParallelSegment_intf.IParallelSegmentConstraintImplementation argImpl);
			nint CreateRoutingNeckDownRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_RoutingNeckDown_intf.IRoutingNeckDownRuleImplementation argImpl);
			nint CreateSilkToSilkClearanceRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SilkToSilkClearance_intf.ISilkToSilkClearanceRuleImplementation argImpl);
			nint CreateMaximumViaCountRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaximumViaCount_intf.IMaximumViaCountRuleImplementation argImpl);
			nint CreateSMDPADEntryConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SMDPADEntry_intf.ISMDPADEntryConstraintImplementation argImpl);
			nint CreateViasUnderSMDConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_ViasUnderSMD_intf.IViasUnderSMDConstraintImplementation argImpl);
			nint CreateWirebondRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_Wirebond_intf.IWirebondRuleImplementation argImpl);
			nint CreateZAxisClearanceRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_ZAxisClearance_intf.IZAxisClearanceRuleImplementation argImpl);
			nint CreateRuleMaxMinImpedanceWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxMinImpedance_intf.IRuleMaxMinImpedanceImplementation argImpl);
			nint CreateMaxOvershootFallWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxOvershootFall_intf.IMaxOvershootFallImplementation argImpl);
			nint CreateRuleMaxSlopeFallingEdgeWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxSlopeFallingEdge_intf.IRuleMaxSlopeFallingEdgeImplementation argImpl);
			nint CreateMaxUndershootRiseWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxUndershootRise_intf.IMaxUndershootRiseImplementation argImpl);
			nint CreateRuleMinSignalTopValueWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MinSignalTopValue_intf.IRuleMinSignalTopValueImplementation argImpl);
			nint CreateDaisyChainStubLengthConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_DaisyChainStubLength_intf.IDaisyChainStubLengthConstraintImplementation argImpl);
			nint CreateRoutingCornerStyleRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_RoutingCornerStyle_intf.IRoutingCornerStyleRuleImplementation argImpl);
			nint CreateSignalStimulusWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SignalStimulus_intf.ISignalStimulusImplementation argImpl);
			nint CreateRuleSupplyNetsWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SupplyNets_intf.IRuleSupplyNetsImplementation argImpl);
			nint CreateUnConnectedPinRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_UnconnectedPin_intf.IUnConnectedPinRuleImplementation argImpl);
			nint CreateRuleFlightTime_FallingEdgeWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_FlightTimeFallingEdge_intf.IRuleFlightTime_FallingEdgeImplementation argImpl);
			nint CreateLayerPairsRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_LayerPairs_intf.ILayerPairsRuleImplementation argImpl);
			nint CreateMaxOvershootRiseWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxOvershootRise_intf.IMaxOvershootRiseImplementation argImpl);
			nint CreateRuleMaxSlopeRisingEdgeWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_MaxSlopeRisingEdge_intf.IRuleMaxSlopeRisingEdgeImplementation argImpl);
			nint CreateCheckNetAntennaeRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_NetAntennae_intf.ICheckNetAntennaeRuleImplementation argImpl);
			nint CreateReturnPathRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_ReturnPath_intf.IReturnPathRuleImplementation argImpl);
			nint CreateRoutingLayersRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_RoutingLayers_intf.IRoutingLayersRuleImplementation argImpl);
			nint CreateSilkToBoardRegionClearanceRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_SilkToBoardRegionClearance_intf.ISilkToBoardRegionClearanceRuleImplementation argImpl);
			nint CreateModifiedPolygonRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_UnpouredPolygon_intf.IModifiedPolygonRuleImplementation argImpl);
			nint CreateDifferentialPairsRoutingRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_DifferentialPairs_intf.IDifferentialPairsRoutingRuleImplementation argImpl);
			nint CreateClearanceConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_Clearance_intf.IClearanceConstraintImplementation argImpl);
			nint CreateBoardOutlineClearanceConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_BoardOutlineClearance_intf.IBoardOutlineClearanceConstraintImplementation argImpl);
			nint CreateClearanceGapByLayerConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation argImpl);
			nint CreateClearanceMatrixConstraintWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_ClearanceMatrix_intf.IClearanceMatrixConstraintImplementation argImpl);
			/// <summary>
			/// The four entries at slots 325 to 328 take types from Rule_TestPointUsage_intf and
			/// Rule_TestpointStyle_intf, whose capitalisation differs. C# name lookup is
			/// case-sensitive, so TestPoint and Testpoint are different identifiers, and each
			/// reference has to keep the spelling it has.
			/// </summary>
			nint CreateTestPointUsageWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_TestPointUsage_intf.ITestPointUsageImplementation argImpl);
			nint CreateAssyTestPointUsageWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_TestPointUsage_intf.IAssyTestPointUsageImplementation argImpl);
			nint CreateTestPointStyleRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_TestpointStyle_intf.ITestPointStyleRuleImplementation argImpl);
			nint CreateAssyTestPointStyleRuleWrapper([In, MarshalAs(UnmanagedType.Interface)] Rule_TestpointStyle_intf.IAssyTestPointStyleRuleImplementation argImpl);
			nint CreateClearanceMatrixInfrastructureWrapper([In, MarshalAs(UnmanagedType.Interface)] ClearanceMatrixInfrastructure_intf.IClearanceMatrixInfrastructureImplementation argImpl);
			nint CreateSameClearanceMatrixInfrastructureWrapper([In, MarshalAs(UnmanagedType.Interface)] ClearanceMatrixInfrastructure_intf.ISameClearanceMatrixInfrastructureImplementation argImpl);
			nint CreateWirebondWrapper([In, MarshalAs(UnmanagedType.Interface)] WirebondObj_intf.IWirebondImplementation argImpl);
			nint CreateWirebondTemplateWrapper([In, MarshalAs(UnmanagedType.Interface)] WirebondTemplate_intf.IWirebondTemplateImplementation argImpl);
			nint CreateWireLoopJedecWrapper([In, MarshalAs(UnmanagedType.Interface)] WireLoopJedec_intf.IWireLoopJedecImplementation argImpl);
			/// <summary>
			/// The fourteen entries at slots 334 to 347 take container and iterator types, most
			/// namespaces pairing a container with its iterator. ListContainer_intf contributes
			/// three of them, at slots 338 to 340, and a fourth at the final slot 419.
			/// </summary>
			nint CreateBucketListContainerWrapper([In, MarshalAs(UnmanagedType.Interface)] BucketListContainer_intf.IBucketListContainerImplementation argImpl);
			nint CreateBucketListContainerIteratorWrapper([In, MarshalAs(UnmanagedType.Interface)] BucketListContainer_intf.IBucketListContainerIteratorImplementation argImpl);
			nint CreateFTreeContainerWrapper([In, MarshalAs(UnmanagedType.Interface)] FTreeContainer_intf.IFTreeContainerImplementation argImpl);
			nint CreateFTreeContainerIteratorWrapper([In, MarshalAs(UnmanagedType.Interface)] FTreeContainer_intf.IFTreeContainerIteratorImplementation argImpl);
			nint CreateListContainerWrapper([In, MarshalAs(UnmanagedType.Interface)] ListContainer_intf.IListContainerImplementation argImpl);
			nint CreateListContainerIteratorWrapper([In, MarshalAs(UnmanagedType.Interface)] ListContainer_intf.IListContainerIteratorImplementation argImpl);
			nint CreateSortedListContainerWrapper([In, MarshalAs(UnmanagedType.Interface)] ListContainer_intf.ISortedListContainerImplementation argImpl);
			/// <summary>
			/// PCBDMSupport.SafeContainerWrapper_intf is another nested namespace, and both of its
			/// entries, at slots 341 and 342, carry the doubled Wrapper.
			/// </summary>
			nint CreatePCBDMContainerIteratorWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] PCBDMSupport.SafeContainerWrapper_intf.IPCBDMContainerIteratorWrapperImplementation argImpl);
			nint CreatePCBDMSafeContainerWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] PCBDMSupport.SafeContainerWrapper_intf.IPCBDMSafeContainerWrapperImplementation argImpl);
			nint CreateStringListContainerWrapper([In, MarshalAs(UnmanagedType.Interface)] StringListContainer_intf.IStringListContainerImplementation argImpl);
			nint CreateQuadTreeContainerWrapper([In, MarshalAs(UnmanagedType.Interface)] QuadTreeContainer_intf.IQuadTreeContainerImplementation argImpl);
			nint CreateQuadTreeContainerIteratorWrapper([In, MarshalAs(UnmanagedType.Interface)] QuadTreeContainer_intf.IQuadTreeContainerIteratorImplementation argImpl);
			nint CreateSTreeContainerWrapper([In, MarshalAs(UnmanagedType.Interface)] STreeContainer_intf.ISTreeContainerImplementation argImpl);
			nint CreateSTreeContainerIteratorWrapper([In, MarshalAs(UnmanagedType.Interface)] STreeContainer_intf.ISTreeContainerIteratorImplementation argImpl);
			nint CreateStringHashMapWrapper([In, MarshalAs(UnmanagedType.Interface)] ObjectClassHash_intf.IStringHashMapImplementation argImpl);
			/// <summary>
			/// LayerHashWrapper_intf contributes six entries at slots 349 to 354, all with doubled
			/// Wrapper names.
			/// </summary>
			nint CreateCustomLayerHashWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ICustomLayerHashWrapperImplementation argImpl);
			nint CreateLayerToCoordWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToCoordWrapperImplementation argImpl);
			nint CreateLayerToBooleanWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation argImpl);
			nint CreateLayerToGPCPolygonWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation argImpl);
			nint CreateLayerToLayerWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToLayerWrapperImplementation argImpl);
			nint CreateLayerToObjectWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToObjectWrapperImplementation argImpl);
			nint CreatePinPairsManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] PinPairsManager_intf.IPinPairsManagerImplementation argImpl);
			/// <summary>
			/// UnionManager_intf here and PCB.UnionManager_intf at slot 417 are different
			/// namespaces, though their last segment matches. Looked up from inside
			/// NativeWrapperFactory_intf, this reference finds a namespace named UnionManager_intf,
			/// and the later one finds UnionManager_intf nested in PCB. Dropping PCB. from the
			/// later reference would make it search this namespace for IUnionNamesImplementation
			/// instead.
			/// </summary>
			nint CreateTrivialUnionManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] UnionManager_intf.ITrivialUnionManagerImplementation argImpl);
			nint CreateAdditionalBoardRoutingInformationWrapper([In, MarshalAs(UnmanagedType.Interface)] AdditionalBoardRoutingInformation_intf.IAdditionalBoardRoutingInformationImplementation argImpl);
			nint CreateSmartUnionManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] SmartUnionManager_intf.ISmartUnionManagerImplementation argImpl);
			nint CreateSimulationManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] PCBSimulation_intf.ISimulationManagerImplementation argImpl);
			nint CreateBoardRegionsManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] BoardRegionsManager_intf.IBoardRegionsManagerImplementation argImpl);
			/// <summary>
			/// TSelectedObjectsClass_intf is split: three entries at slots 361 to 363, then
			/// HighlightManager_intf at slot 364, then a fourth TSelectedObjectsClass_intf entry at
			/// slot 365.
			/// </summary>
			nint CreatePcbDocumentSelectionFilterWrapper([In, MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.IPcbDocumentSelectionFilterImplementation argImpl);
			nint CreatePcbDocument3DSelectionFilterWrapper([In, MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.IPcbDocument3DSelectionFilterImplementation argImpl);
			nint CreatePcbLibrarySelectionFilterWrapper([In, MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.IPcbLibrarySelectionFilterImplementation argImpl);
			nint CreateGroupHighlightManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argImpl);
			nint CreateSelectedObjectsWrapper([In, MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argImpl);
			nint CreateViewManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] ViewManager_intf.IViewManagerImplementation argImpl);
			nint CreateSpecialSpatialWarehouseWrapper([In, MarshalAs(UnmanagedType.Interface)] SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseImplementation argImpl);
			/// <summary>
			/// These two neighbours differ only by a trailing Wrapper. The one at slot 368 takes
			/// ISpecialSpatialWarehouseSafeWrapperImplementation, and the one at slot 369 takes
			/// ISpecialSpatialWarehouseSafeImplementation. Swapping them in a native header would
			/// pass each call a pointer of the other interface type.
			/// </summary>
			nint CreateSpecialSpatialWarehouseSafeWrapperWrapper([In, MarshalAs(UnmanagedType.Interface)] SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeWrapperImplementation argImpl);
			nint CreateSpecialSpatialWarehouseSafeWrapper([In, MarshalAs(UnmanagedType.Interface)] SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeImplementation argImpl);
			nint CreateMaskRegionWrapper([In, MarshalAs(UnmanagedType.Interface)] PositiveSolderMask_intf.IMaskRegionImplementation argImpl);
			nint CreatePositiveMaskProxyWrapper([In, MarshalAs(UnmanagedType.Interface)] PositiveSolderMask_intf.IPositiveMaskProxyImplementation argImpl);
			nint CreatePositiveMaskManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] PositiveSolderMask_intf.IPositiveMaskManagerImplementation argImpl);
			nint CreateSelectionHistoryWrapper([In, MarshalAs(UnmanagedType.Interface)] SelectionHistory_intf.ISelectionHistoryImplementation argImpl);
			nint CreateSelectionMemoryManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] SelectionMemory_intf.ISelectionMemoryManagerImplementation argImpl);
			/// <summary>
			/// DrillManager_intf contributes four entries at slots 375 to 378, and
			/// ConnectivityGraph_intf four more at slots 387 to 390.
			/// </summary>
			nint CreateHoleHashWrapper([In, MarshalAs(UnmanagedType.Interface)] DrillManager_intf.IHoleHashImplementation argImpl);
			nint CreateHoleSizeClassifierWrapper([In, MarshalAs(UnmanagedType.Interface)] DrillManager_intf.IHoleSizeClassifierImplementation argImpl);
			nint CreateHoleSizeFilterWrapper([In, MarshalAs(UnmanagedType.Interface)] DrillManager_intf.IHoleSizeFilterImplementation argImpl);
			nint CreateDrillManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] DrillManager_intf.IDrillManagerImplementation argImpl);
			nint CreatePrintedElectronicsPrimitivesWrapper([In, MarshalAs(UnmanagedType.Interface)] PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation argImpl);
			nint CreatePlaneManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] PlaneManager_intf.IPlaneManagerImplementation argImpl);
			nint CreateVariantDataWrapper([In, MarshalAs(UnmanagedType.Interface)] ProjectVariants_intf.IVariantDataImplementation argImpl);
			nint CreatePCBExpressionEvaluatorWrapper([In, MarshalAs(UnmanagedType.Interface)] ExpressionScriptVariables_intf.IPCBExpressionEvaluatorImplementation argImpl);
			nint CreatePCBExpressionEngineWrapper([In, MarshalAs(UnmanagedType.Interface)] ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation argImpl);
			nint CreateImpedanceEvaluatorWrapper([In, MarshalAs(UnmanagedType.Interface)] ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation argImpl);
			nint CreateCustomReliefInfoWrapper([In, MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ICustomReliefInfoImplementation argImpl);
			nint CreateLayerToCustomReliefInfoWrapper([In, MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation argImpl);
			nint CreateLinkWrapper([In, MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.ILinkImplementation argImpl);
			nint CreateConnectivityGraphWrapper([In, MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.IConnectivityGraphImplementation argImpl);
			nint CreateFindPathWrapper([In, MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.IFindPathImplementation argImpl);
			nint CreateVertWrapper([In, MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.IVertImplementation argImpl);
			nint CreateAxisWrapper([In, MarshalAs(UnmanagedType.Interface)] AxisObj_intf.IAxisImplementation argImpl);
			nint CreateDiePadBondInfoWrapper([In, MarshalAs(UnmanagedType.Interface)] DiePadBondInfo_intf.IDiePadBondInfoImplementation argImpl);
			nint CreateCursorSnapOptionsWrapper([In, MarshalAs(UnmanagedType.Interface)] CursorSnapOptions_intf.ICursorSnapOptionsImplementation argImpl);
			nint CreateElectricalCalculationWrapper([In, MarshalAs(UnmanagedType.Interface)] ElectricalCalculation_intf.IElectricalCalculationImplementation argImpl);
			nint CreateExpressionManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] ExpressionManagerObj_intf.IExpressionManagerImplementation argImpl);
			nint CreateBoardLayerSetWrapper([In, MarshalAs(UnmanagedType.Interface)] BoardLayerSets_intf.IBoardLayerSetImplementation argImpl);
			nint CreateBoardLayerSetManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] BoardLayerSets_intf.IBoardLayerSetManagerImplementation argImpl);
			nint CreateViaManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] ViaTypeSupport.ViaManager_intf.IViaManagerImplementation argImpl);
			/// <summary>
			/// Grid entries run from slot 399 to 413: three from GridManager_intf, then twelve from
			/// GridsNGuides_intf.
			/// </summary>
			nint CreateGridManagerWrapper([In, MarshalAs(UnmanagedType.Interface)] GridManager_intf.IGridManagerImplementation argImpl);
			nint CreateGridManagerPcbLibWrapper([In, MarshalAs(UnmanagedType.Interface)] GridManager_intf.IGridManagerPcbLibImplementation argImpl);
			nint CreatePlacementGuides_IteratorWrapper([In, MarshalAs(UnmanagedType.Interface)] GridManager_intf.IPlacementGuides_IteratorImplementation argImpl);
			nint CreatePlacementGuideWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideImplementation argImpl);
			nint CreatePlacementGridWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGridImplementation argImpl);
			nint CreateCartesianGridWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.ICartesianGridImplementation argImpl);
			nint CreateDefaultBoardGridProxyWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IDefaultBoardGridProxyImplementation argImpl);
			nint CreatePolarGridWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPolarGridImplementation argImpl);
			nint CreateMCADCartesianGridWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IMCADCartesianGridImplementation argImpl);
			nint CreateMCADPolarGridWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IMCADPolarGridImplementation argImpl);
			nint CreateRealPlacementGuideWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IRealPlacementGuideImplementation argImpl);
			nint CreatePlacementGuideLineWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideLineImplementation argImpl);
			nint CreatePlacementGuideGPCPolyWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideGPCPolyImplementation argImpl);
			nint CreatePlacementGuideSnapPointWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideSnapPointImplementation argImpl);
			nint CreatePlacementGuideArcWrapper([In, MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideArcImplementation argImpl);
			nint CreateRouteGuideDataWrapper([In, MarshalAs(UnmanagedType.Interface)] AutoRouteGuide_intf.IRouteGuideDataImplementation argImpl);
			/// <summary>
			/// ViolationReport_intf gives two entries at slots 415 and 416, well apart from the
			/// violation block at slots 90 to 188.
			/// </summary>
			nint CreateViolationGetterWrapper([In, MarshalAs(UnmanagedType.Interface)] ViolationReport_intf.IViolationGetterImplementation argImpl);
			nint CreateViolationReportWrapper([In, MarshalAs(UnmanagedType.Interface)] ViolationReport_intf.IViolationReportImplementation argImpl);
			nint CreateUnionNamesWrapper([In, MarshalAs(UnmanagedType.Interface)] PCB.UnionManager_intf.IUnionNamesImplementation argImpl);
			nint CreateThickDiffPairTrackWrapper([In, MarshalAs(UnmanagedType.Interface)] ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation argImpl);
			/// <summary>
			/// The last method is at slot 419, giving a vtable of 420 entries once the three
			/// IUnknown slots are counted. It takes a ListContainer_intf type, while the other
			/// ListContainer_intf entries sit at slots 338 to 340. Moving it beside them would
			/// shift the 78 entries now at slots 341 to 418 and break every native client bound to
			/// the current layout.
			/// </summary>
			nint CreateListHashContainerWrapper([In, MarshalAs(UnmanagedType.Interface)] ListContainer_intf.IListHashContainerImplementation argImpl);
}

}
