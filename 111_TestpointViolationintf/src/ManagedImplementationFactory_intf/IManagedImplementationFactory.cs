#pragma warning disable
using Melnotro.Edp.Classes.COMIntf;

namespace ManagedImplementationFactory_intf
{
		/// <summary>
		/// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it a plain IUnknown
		/// vtable with no IDispatch, so callers must bind early by slot and late-bound scripting
		/// cannot reach it. The Guid is the interface ID that QueryInterface matches. Inserting,
		/// removing or reordering methods without a new Guid therefore breaks unmanaged callers
		/// built against the current layout.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[System.Runtime.InteropServices.Guid("DB33B50F-08FA-47FC-9CA8-40C10D4D7311")]
	public interface IManagedImplementationFactory
	{
		/// <summary>
		/// Slot 3, the first after QueryInterface, AddRef and Release. As in every method here, the
		/// [In] object arrives as an interface pointer marshaled one way only. The returned
		/// ContainedObject_intf interface goes back as a pointer for that interface type, and a
		/// null return reaches the caller as a null pointer.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation CreateContainedObjectImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 4 returns the Coordinates_intf type. Coordobj_intf at slot 50 returns
		/// ICoordinateImplementation, which differs from this name by one letter, so check which
		/// one a caller needs.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Coordinates_intf.ICoordinatesImplementation CreateCoordinatesImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 5 opens a run of eleven Datalib0_intf factories covering slots 5 to 15; this one
		/// returns IPrimitiveImplementation.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation CreatePrimitiveImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 6 is the second Datalib0_intf entry. Adding a method before it would shift it and
		/// every later slot by one.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation CreateGroupImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 7 is the third Datalib0_intf entry and returns the group-container type, as
		/// distinct from the group type in slot 6.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupContainerImplementation CreateGroupContainerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 8 is the fourth Datalib0_intf entry. The returned interface pointer is typed for
		/// IObjectClassImplementation, not for a base interface.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IObjectClassImplementation CreateObjectClassImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 9 is the fifth Datalib0_intf entry and returns the cluster variant of the
		/// object-class type from slot 8.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IObjectClassClusterImplementation CreateObjectClassClusterImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 10 is the sixth Datalib0_intf entry, placed just before the four side-specific
		/// component-class factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IComponentSubSetClassImplementation CreateComponentSubSetClassImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 11 is the first of four component-class factories in a row; this one is for the
		/// top-side type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.ITopSideComponentClassImplementation CreateTopSideComponentClassImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 12 is the second of the four component-class factories; it returns the bottom-side
		/// type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IBottomSideComponentClassImplementation CreateBottomSideComponentClassImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 13 is the third of the four component-class factories; it returns the inside-board
		/// type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IInsideBoardComponentClassImplementation CreateInsideBoardComponentClassImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 14 is the last of the four component-class factories; it returns the outside-board
		/// type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IOutsideBoardComponentClassImplementation CreateOutsideBoardComponentClassImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 15 closes the Datalib0_intf run. The next slot switches to Trackobj_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IKeepoutPrimitiveImplementation CreateKeepoutPrimitiveImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 16 is the only Trackobj_intf factory in this interface.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Trackobj_intf.ITrackImplementation CreateTrackImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 17 is the only Arcobj_intf factory here, placed directly after the track factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Arcobj_intf.IArcImplementation CreateArcImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 18 is the only Fillobj_intf factory in this interface.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Fillobj_intf.IFillImplementation CreateFillImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 19 is the only Textobj_intf factory. MultilineTextObject_intf at slot 250 has its
		/// own, separate factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Textobj_intf.ITextImplementation CreateTextImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 20 is the first of two EmbeddedBoardobj_intf factories. Its iterator-filter type
		/// comes before the plain embedded-board type in slot 21.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		EmbeddedBoardobj_intf.ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation CreateCustomPrimitiveIteratorFilterEmbeddedBoardImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 21 is the second EmbeddedBoardobj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		EmbeddedBoardobj_intf.IEmbeddedBoardImplementation CreateEmbeddedBoardImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 22 is the only RectObj_intf factory here.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RectObj_intf.IRectangularPrimitiveImplementation CreateRectangularPrimitiveImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 23 opens three SplitPlaneObj_intf factories covering slots 23 to 25.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SplitPlaneObj_intf.ISplitPlaneImplementation CreateSplitPlaneImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 24 is the second SplitPlaneObj_intf entry. It returns a tile type that lives in
		/// SplitPlaneObj_intf, not in PolyRegionObj_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SplitPlaneObj_intf.IPolyRegionTileImplementation CreatePolyRegionTileImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 25 is the last SplitPlaneObj_intf entry and returns the region type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SplitPlaneObj_intf.ISplitPlaneRegionImplementation CreateSplitPlaneRegionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 26 is the first of two PolyRegionObj_intf factories; it returns the
		/// coordinate-point-list type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PolyRegionObj_intf.ICoordPointListImplementation CreateCoordPointListImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 27 is the second PolyRegionObj_intf factory. TilePolyRegionObj_intf at slot 42 is a
		/// separate namespace.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PolyRegionObj_intf.IPolyRegionImplementation CreatePolyRegionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 28 is the only Fromtobj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Fromtobj_intf.IFromToImplementation CreateFromToImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 29 is the only BoardRegionObj_intf factory. BoardRegionsManager_intf at slot 360
		/// returns a different manager type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BoardRegionObj_intf.IBoardRegionImplementation CreateBoardRegionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 30 is the only ComponentBodyObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ComponentBodyObj_intf.IComponentBodyImplementation CreateComponentBodyImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 31 opens five Polyobj_intf factories covering slots 31 to 35, starting with the
		/// abstract polygon type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Polyobj_intf.IAbstractPolygonImplementation CreateAbstractPolygonImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 32 is the second Polyobj_intf entry and returns the pourable polygon type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Polyobj_intf.IPourablePolygonImplementation CreatePourablePolygonImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 33 is the third Polyobj_intf entry and returns the signal-layer polygon type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Polyobj_intf.ISignalLayerPolygonImplementation CreateSignalLayerPolygonImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 34 is the fourth Polyobj_intf entry and returns the coverlay-outline polygon type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Polyobj_intf.ICoverlayOutlinePolygonImplementation CreateCoverlayOutlinePolygonImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 35 closes the Polyobj_intf run with the signal-plane-layer polygon type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Polyobj_intf.ISignalPlaneLayerPolygonImplementation CreateSignalPlaneLayerPolygonImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 36 opens three BoardOutlineObj_intf factories covering slots 36 to 38.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BoardOutlineObj_intf.ISplitBoardRegionLineImplementation CreateSplitBoardRegionLineImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 37 is the second BoardOutlineObj_intf entry. Its return type name ends in
		/// ArcPolyline, as opposed to Line in slot 36.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BoardOutlineObj_intf.ISplitBoardRegionArcPolylineImplementation CreateSplitBoardRegionArcPolylineImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 38 closes the BoardOutlineObj_intf run with the board-outline type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BoardOutlineObj_intf.IBoardOutlineImplementation CreateBoardOutlineImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 39 is the only BendingLineObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BendingLineObj_intf.IBendingLineImplementation CreateBendingLineImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 40 is the first of two SplitPolyLineAbstractObj_intf factories; it returns the
		/// anchor-point type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SplitPolyLineAbstractObj_intf.IAnchorPointImplementation CreateAnchorPointImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 41 is the second SplitPolyLineAbstractObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SplitPolyLineAbstractObj_intf.ISplitPolyLineAbstractImplementation CreateSplitPolyLineAbstractImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 42 is the only TilePolyRegionObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TilePolyRegionObj_intf.ITilePolyRegionImplementation CreateTilePolyRegionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 43 is the first of two factories from the dotted namespace
		/// BrokenNetAnalyzer.Primitives_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadImplementation CreateSingleLayerPadImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 44 is the second BrokenNetAnalyzer.Primitives_intf factory; it returns the variant
		/// connected to an internal plane.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadConnectedToInternalPlaneImplementation CreateSingleLayerPadConnectedToInternalPlaneImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 45 is the first of two Connobj_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Connobj_intf.IConnectionImplementation CreateConnectionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 46 is the second Connobj_intf factory and returns the jumper variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Connobj_intf.IJumperConnectionImplementation CreateJumperConnectionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 47 is the only PinPairs_intf factory. PinPairsManager_intf at slot 355 returns the
		/// manager type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PinPairs_intf.IPinPairImplementation CreatePinPairImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 48 is the only DifferentialPairObj_intf factory. The differential-pair violation
		/// and rule factories are at slots 173 and 320.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DifferentialPairObj_intf.IDifferentialPairImplementation CreateDifferentialPairImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 49 is the only ClipBoardObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ClipBoardObj_intf.IClipBoardImplementation CreateClipBoardImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 50 is the only Coordobj_intf factory. Compare Coordinates_intf at slot 4 before
		/// wiring a caller.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Coordobj_intf.ICoordinateImplementation CreateCoordinateImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 51 opens the Complib_intf factories. Slots 51 to 53 are contiguous, and two more
		/// follow at slots 56 and 57.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Complib_intf.IDimensionsStorageImplementation CreateDimensionsStorageImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 52 is the second Complib_intf entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Complib_intf.ILibComponentImplementation CreateLibComponentImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 53 is the third Complib_intf entry. Two unrelated factories come between it and the
		/// next Complib_intf entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Complib_intf.ISmartUnionsStorageImplementation CreateSmartUnionsStorageImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 54 is the only PrimitiveCounter_intf factory, and it breaks the Complib_intf run.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PrimitiveCounter_intf.IPrimitiveCounterImplementation CreatePrimitiveCounterImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 55 is the only BoardFabInfo_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BoardFabInfo_intf.IBoardFabInfoImplementation CreateBoardFabInfoImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 56 resumes Complib_intf with the component-library type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Complib_intf.IPCBComponentLibraryImplementation CreatePCBComponentLibraryImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 57 is the last Complib_intf factory and returns the variant named NoServerDocument.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Complib_intf.IPCBComponentLibraryNoServerDocumentImplementation CreatePCBComponentLibraryNoServerDocumentImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 58 is the only Embedobj_intf factory, separate from EmbeddedBoardobj_intf at slots
		/// 20 and 21.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Embedobj_intf.IEmbeddedImplementation CreateEmbeddedImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 59 is the only NonIntrusiveGroupObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		NonIntrusiveGroupObj_intf.INonIntrusiveGroupImplementation CreateNonIntrusiveGroupImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 60 is the only ViaClusterObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViaClusterObj_intf.IViaClusterImplementation CreateViaClusterImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 61 is the only Boardobj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Boardobj_intf.IBoardImplementation CreateBoardImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 62 is the only PositiveMaskObj_intf factory. PositiveSolderMask_intf at slots 370
		/// to 372 is a different namespace.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PositiveMaskObj_intf.IPositiveMaskImplementation CreatePositiveMaskImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 63 is the only SheetObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SheetObj_intf.IPCBSheetImplementation CreatePCBSheetImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 64 opens five AdditionalPrimitive3DInformation_intf factories covering slots 64 to
		/// 68. The method name starts with a digit after Create, which is legal because the
		/// identifier starts with C.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation Create3DDataImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 65 is the second AdditionalPrimitive3DInformation_intf entry and returns the track
		/// data type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DTrackDataImplementation Create3DTrackDataImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 66 is the third AdditionalPrimitive3DInformation_intf entry and returns the group
		/// data type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation Create3DGroupDataImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 67 is the fourth AdditionalPrimitive3DInformation_intf entry and returns the
		/// component data type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DCompDataImplementation Create3DCompDataImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 68 closes the AdditionalPrimitive3DInformation_intf run with the region data type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation Create3DRegionDataImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 69 opens the longest run in this interface, twenty-one Dimenobj_intf factories
		/// covering slots 69 to 89. It starts with the base positioner type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IPositionerImplementation CreatePositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 70 is the second Dimenobj_intf entry and returns the base dimension type. The
		/// eleven dimension kinds follow from here.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IDimensionImplementation CreateDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 71 is the linear dimension. The dimension types occupy slots 70 to 80, and the
		/// positioner types occupy slot 69 and slots 81 to 89.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.ILinearDimensionImplementation CreateLinearDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 72 returns the angular dimension type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IAngularDimensionImplementation CreateAngularDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 73 returns the radial dimension type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IRadialDimensionImplementation CreateRadialDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 74 returns the leader dimension type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.ILeaderDimensionImplementation CreateLeaderDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 75 returns the datum dimension type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IDatumDimensionImplementation CreateDatumDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 76 returns the baseline dimension type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IBaselineDimensionImplementation CreateBaselineDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 77 returns the center dimension type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.ICenterDimensionImplementation CreateCenterDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 78 returns the type named IOriginalDimensionImplementation, used as it stands.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IOriginalDimensionImplementation CreateOriginalDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 79 returns the linear-diameter dimension type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.ILinearDiameterDimensionImplementation CreateLinearDiameterDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 80 returns the radial-diameter dimension type, the last dimension kind before the
		/// positioners.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IRadialDiameterDimensionImplementation CreateRadialDiameterDimensionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 81 starts the positioner kinds, in nearly the same order as the dimension kinds;
		/// this one is linear.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.ILinearPositionerImplementation CreateLinearPositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 82 returns the angular positioner type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IAngularPositionerImplementation CreateAngularPositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 83 returns the radial positioner type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IRadialPositionerImplementation CreateRadialPositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 84 returns the center positioner type. Here center comes before leader, whereas the
		/// dimension kinds put it after baseline.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.ICenterPositionerImplementation CreateCenterPositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 85 returns the leader positioner type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.ILeaderPositionerImplementation CreateLeaderPositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 86 returns the datum positioner type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IDatumPositionerImplementation CreateDatumPositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 87 returns the baseline positioner type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IBaselinePositionerImplementation CreateBaselinePositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 88 returns the linear-diameter positioner type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.ILinearDiameterPositionerImplementation CreateLinearDiameterPositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 89 closes the Dimenobj_intf run with the radial-diameter positioner type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Dimenobj_intf.IRadialDiameterPositionerImplementation CreateRadialDiameterPositionerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 90 begins the violation factories, which run with interruptions up to slot 188.
		/// This is the only GenericViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GenericViolation_intf.IViolationImplementation CreateViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 91 is the only ClearanceViolation_intf factory. ComponentClearanceViolation_intf
		/// has its own factories at slots 184 and 185.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ClearanceViolation_intf.IClearanceViolationImplementation CreateClearanceViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 92 is the first of two BaseCustomDrawViolation_intf factories. The namespace spells
		/// Draw, while the type names spell Drawn.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation CreateBaseCustomDrawnViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 93 is the second BaseCustomDrawViolation_intf factory and returns the centered
		/// variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation CreateCenteredCustomDrawnViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 94 is the only UnpouredPolygonViolation_intf factory. Its return type is named
		/// ModifiedPolygon, not UnpouredPolygon.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		UnpouredPolygonViolation_intf.IModifiedPolygonViolationImplementation CreateModifiedPolygonViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 95 is the only NetAntennaViolation_intf factory. The namespace says Antenna, while
		/// the type says Antennae.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		NetAntennaViolation_intf.INetAntennaeViolationImplementation CreateNetAntennaeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 96 opens eight MinimumWidthViolation_intf factories covering slots 96 to 103.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinimumWidthViolation_intf.IMinWidthViolationImplementation CreateMinWidthViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 97 is the first of five stub variants covering slots 97 to 101; this one is for
		/// tracks.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinimumWidthViolation_intf.IMinWidthStubTrackViolationImplementation CreateMinWidthStubTrackViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 98 is the stub variant for arcs.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinimumWidthViolation_intf.IMinWidthStubArcViolationImplementation CreateMinWidthStubArcViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 99 is the stub variant for fills.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinimumWidthViolation_intf.IMinWidthStubFillViolationImplementation CreateMinWidthStubFillViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 100 is the stub variant for vias.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinimumWidthViolation_intf.IMinWidthStubViaViolationImplementation CreateMinWidthStubViaViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 101 is the stub variant for pads and the last stub variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinimumWidthViolation_intf.IMinWidthStubPadViolationImplementation CreateMinWidthStubPadViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 102 returns a maximum-width type, although it still lives in
		/// MinimumWidthViolation_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinimumWidthViolation_intf.IMaxWidthTrackViolationImplementation CreateMaxWidthTrackViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 103 closes the MinimumWidthViolation_intf run with the arc maximum-width type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinimumWidthViolation_intf.IMaxWidthArcViolationImplementation CreateMaxWidthArcViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 104 is the first of six SI_ factories at slots 104 to 109. Each has its own
		/// namespace, and the type name matches its namespace.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_MaxOvershootRiseViolation_intf.ISI_MaxOvershootRiseViolationImplementation CreateSI_MaxOvershootRiseViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 105 is the SI_ base-value factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_MaxSignalBaseValueViolation_intf.ISI_MaxSignalBaseValueViolationImplementation CreateSI_MaxSignalBaseValueViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 106 is the SI_ rising-edge slope factory. Its falling-edge counterpart sits far
		/// away at slot 188.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_MaxSlopeRisingEdgeViolation_intf.ISI_MaxSlopeRisingEdgeViolationImplementation CreateSI_MaxSlopeRisingEdgeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 107 is the SI_ undershoot-fall factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_MaxUndershootFallViolation_intf.ISI_MaxUndershootFallViolationImplementation CreateSI_MaxUndershootFallViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 108 is the SI_ undershoot-rise factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_MaxUndershootRiseViolation_intf.ISI_MaxUndershootRiseViolationImplementation CreateSI_MaxUndershootRiseViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 109 is the last of the six consecutive SI_ factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_MinSignalTopValueViolation_intf.ISI_MinSignalTopValueViolationImplementation CreateSI_MinSignalTopValueViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 110 is the only StarvedThermalViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		StarvedThermalViolation_intf.IStarvedThermalViolationImplementation CreateStarvedThermalViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 111 is the only WirebondLengthViolation_intf factory. The related margin and
		/// wire-to-wire factories are at slots 146 and 147.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		WirebondLengthViolation_intf.IWirebondLengthViolationImplementation CreateWirebondLengthViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 112 is the first of two MatchedNetLengthsViolation_intf factories. It returns the
		/// violated-area type, not a violation type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MatchedNetLengthsViolation_intf.IPhaseMatchingViolatedAreaImplementation CreatePhaseMatchingViolatedAreaImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 113 is the second MatchedNetLengthsViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MatchedNetLengthsViolation_intf.IMatchedNetLengthsViolationImplementation CreateMatchedNetLengthsViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 114 is the only MaximumViaCountViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaximumViaCountViolation_intf.IMaximumViaCountViolationImplementation CreateMaximumViaCountViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 115 is the only MaxMinLengthViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaxMinLengthViolation_intf.IMaxMinLengthViolationImplementation CreateMaxMinLengthViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 116 is the only RoomConfinementViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RoomConfinementViolation_intf.IRoomConfinementViolationImplementation CreateRoomConfinementViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 117 is the only RoutingNeckDownViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RoutingNeckDownViolation_intf.IRoutingNeckDownViolationImplementation CreateRoutingNeckDownViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 118 is an SI_ factory placed apart from the six at slots 104 to 109.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_MaxMinImpedanceViolation_intf.ISI_MaxMinImpedanceViolationImplementation CreateSI_MaxMinImpedanceViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 119 is the SI_ overshoot-fall factory. Its rise counterpart is at slot 104.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_MaxOvershootFallViolation_intf.ISI_MaxOvershootFallViolationImplementation CreateSI_MaxOvershootFallViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 120 opens nineteen TestpointViolation_intf factories covering slots 120 to 138,
		/// starting with two single-object types.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITestpointSingleObjViolationImplementation CreateTestpointSingleObjViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 121 is the size variant of the single-object type in slot 120.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITestpointSingleObjSizeViolationImplementation CreateTestpointSingleObjSizeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 122 is the first of six TPUViolation_ factories covering slots 122 to 127.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPUViolation_IllegalTentedImplementation CreateTPUViolation_IllegalTentedImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 123 is the second TPUViolation_ entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPUViolation_MissingStyleRuleImplementation CreateTPUViolation_MissingStyleRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 124 is the third TPUViolation_ entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPUViolation_MissingSingleTPImplementation CreateTPUViolation_MissingSingleTPImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 125 is the fourth TPUViolation_ entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPUViolation_IllegalTPImplementation CreateTPUViolation_IllegalTPImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 126 is the fifth TPUViolation_ entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPUViolation_MissingLeafTPImplementation CreateTPUViolation_MissingLeafTPImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 127 is the last TPUViolation_ entry. The prefix changes to TPSViolation_ next.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPUViolation_IllegalNonLeafTPImplementation CreateTPUViolation_IllegalNonLeafTPImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 128 is the first of eleven TPSViolation_ factories covering slots 128 to 138.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_MinMaxHoleSizeImplementation CreateTPSViolation_MinMaxHoleSizeImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 129 is the second TPSViolation_ entry, the shape-size counterpart of slot 128.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_MinMaxShapeSizeImplementation CreateTPSViolation_MinMaxShapeSizeImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 130 is the third TPSViolation_ entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_IllegalTPSideImplementation CreateTPSViolation_IllegalTPSideImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 131 is the fourth TPSViolation_ entry. Its name differs from slot 130's only in Obj
		/// versus TP.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_IllegalObjSideImplementation CreateTPSViolation_IllegalObjSideImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 132 is the fifth TPSViolation_ entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_OffGridImplementation CreateTPSViolation_OffGridImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 133 is the sixth TPSViolation_ entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_IllegalUnderCompImplementation CreateTPSViolation_IllegalUnderCompImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 134 is the seventh TPSViolation_ entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_MinSpacingImplementation CreateTPSViolation_MinSpacingImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 135 is the first of four clearance entries, each ending in Clrnc, covering slots
		/// 135 to 138.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_CompBodyClrncImplementation CreateTPSViolation_CompBodyClrncImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 136 is the second Clrnc entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_BoardEdgeClrncImplementation CreateTPSViolation_BoardEdgeClrncImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 137 is the third Clrnc entry.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_PadHoleClrncImplementation CreateTPSViolation_PadHoleClrncImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 138 is the last Clrnc entry and closes the TestpointViolation_intf run.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TestpointViolation_intf.ITPSViolation_ViaHoleClrncImplementation CreateTPSViolation_ViaHoleClrncImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 139 is the only PermittedLayersViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PermittedLayersViolation_intf.IPermittedLayersViolationImplementation CreatePermittedLayersViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 140 is the only RoutingLayersViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RoutingLayersViolation_intf.IRoutingLayersViolationImplementation CreateRoutingLayersViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 141 is the only HoleToHoleViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		HoleToHoleViolation_intf.IHoleToHoleViolationImplementation CreateHoleToHoleViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 142 is the only MinimumAnnularRingViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinimumAnnularRingViolation_intf.IMinimumAnnularRingViolationImplementation CreateMinimumAnnularRingViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 143 is the only MinSolderMaskSliverViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MinSolderMaskSliverViolation_intf.IMinSolderMaskSliverViolationImplementation CreateMinSolderMaskSliverViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 144 is the only SilkToSolderMaskClearanceViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SilkToSolderMaskClearanceViolation_intf.ISilkToSolderMaskClearanceViolationImplementation CreateSilkToSolderMaskClearanceViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 145 is the only SMDToCornerViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SMDToCornerViolation_intf.ISMDToCornerViolationImplementation CreateSMDToCornerViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 146 is the only WirebondMarginViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		WirebondMarginViolation_intf.IWirebondMarginViolationImplementation CreateWirebondMarginViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 147 is the only WirebondWireToWireViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		WirebondWireToWireViolation_intf.IWirebondWireToWireViolationImplementation CreateWirebondWireToWireViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 148 is the only ZAxisClearanceViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ZAxisClearanceViolation_intf.IZAxisClearanceViolationImplementation CreateZAxisClearanceViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 149 is the only UnconnectedPinViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		UnconnectedPinViolation_intf.IUnconnectedPinViolationImplementation CreateUnconnectedPinViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 150 is the only AcuteAngleViolation_intf factory. The matching rule factory is at
		/// slot 281.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AcuteAngleViolation_intf.IAcuteAngleViolationImplementation CreateAcuteAngleViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 151 is the only BackdrillViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BackdrillViolation_intf.IBackdrillViolationImplementation CreateBackdrillViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 152 is the only BoardOutlineClearanceViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BoardOutlineClearanceViolation_intf.IBoardOutlineClearanceViolationImplementation CreateBoardOutlineClearanceViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 153 is the only CreepageViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CreepageViolation_intf.ICreepageViolationImplementation CreateCreepageViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 154 is the only MaxMinComponentHeightViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaxMinComponentHeightViolation_intf.IMaxMinComponentHeightViolationImplementation CreateMaxMinComponentHeightViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 155 is the only ReturnPathViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ReturnPathViolation_intf.IReturnPathViolationImplementation CreateReturnPathViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 156 is the only RoutingTopologyViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RoutingTopologyViolation_intf.IRoutingTopologyViolationImplementation CreateRoutingTopologyViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 157 is the only RoutingViaStyleViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RoutingViaStyleViolation_intf.IRoutingViaStyleViolationImplementation CreateRoutingViaStyleViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 158 is the only ShortCircuitViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ShortCircuitViolation_intf.IShortCircuitViolationImplementation CreateShortCircuitViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 159 is the only SMDPADEntryViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SMDPADEntryViolation_intf.ISMDPADEntryViolationImplementation CreateSMDPADEntryViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 160 is the only DaisyChainStubViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DaisyChainStubViolation_intf.IDaisyChainStubViolationImplementation CreateDaisyChainStubViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 161 opens three LayerPairsViolation_intf factories covering slots 161 to 163.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerPairsViolation_intf.ILayerPairsViolationImplementation CreateLayerPairsViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 162 is the via variant in LayerPairsViolation_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerPairsViolation_intf.IViaLayerPairsViolationImplementation CreateViaLayerPairsViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 163 is the pad variant and closes the LayerPairsViolation_intf run.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerPairsViolation_intf.IPadLayerPairsViolationImplementation CreatePadLayerPairsViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 164 opens seven MaxMinHoleSizeViolation_intf factories covering slots 164 to 170.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaxMinHoleSizeViolation_intf.IMaxMinHoleSizeViolationImplementation CreateMaxMinHoleSizeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 165 is the via hole-size variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaxMinHoleSizeViolation_intf.IMaxMinViaHoleSizeViolationImplementation CreateMaxMinViaHoleSizeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 166 is the pad slot-height variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaxMinHoleSizeViolation_intf.IMaxMinPadSlotHeightViolationImplementation CreateMaxMinPadSlotHeightViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 167 is the pad slot-width variant, paired with the height variant in slot 166.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaxMinHoleSizeViolation_intf.IMaxMinPadSlotWidthViolationImplementation CreateMaxMinPadSlotWidthViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 168 is the pad variant abbreviated Rnd.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaxMinHoleSizeViolation_intf.IMaxMinPadRndHoleSizeViolationImplementation CreateMaxMinPadRndHoleSizeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 169 is the pad variant abbreviated Sq.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaxMinHoleSizeViolation_intf.IMaxMinPadSqHoleSizeViolationImplementation CreateMaxMinPadSqHoleSizeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 170 closes the MaxMinHoleSizeViolation_intf run with the counter-hole variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MaxMinHoleSizeViolation_intf.IMaxMinCounterHoleSizeViolationImplementation CreateMaxMinCounterHoleSizeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 171 is the first of two ParallelSegmentViolation_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ParallelSegmentViolation_intf.IParallelSegmentViolationImplementation CreateParallelSegmentViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 172 is the second ParallelSegmentViolation_intf factory and returns the Empty
		/// variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ParallelSegmentViolation_intf.IEmptyParallelSegmentViolationImplementation CreateEmptyParallelSegmentViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 173 is the only DifferentialPairsViolation_intf factory. Its type name abbreviates
		/// to DiffPairs.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DifferentialPairsViolation_intf.IDiffPairsViolationImplementation CreateDiffPairsViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 174 is the first of two SilkToSilkClearanceViolation_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SilkToSilkClearanceViolation_intf.ISilkToSilkClearanceViolationImplementation CreateSilkToSilkClearanceViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 175 is the second entry, a silk-to-board-region type that still lives in
		/// SilkToSilkClearanceViolation_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SilkToSilkClearanceViolation_intf.ISilkToBoardRegionClearanceViolationImplementation CreateSilkToBoardRegionClearanceViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 176 is the only SMDNeckDownViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SMDNeckDownViolation_intf.ISMDNeckDownViolationImplementation CreateSMDNeckDownViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 177 is the only SMDToPlaneViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SMDToPlaneViolation_intf.ISMDToPlaneViolationImplementation CreateSMDToPlaneViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 178 is the first of two ViaUnderSMDViolation_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViaUnderSMDViolation_intf.IViaUnderSMDViolationImplementation CreateViaUnderSMDViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 179 is the second ViaUnderSMDViolation_intf factory, a pad type despite the
		/// namespace name.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViaUnderSMDViolation_intf.IPadUnderSMDViolationImplementation CreatePadUnderSMDViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 180 is the first of two BrokenNetViolation_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BrokenNetViolation_intf.IDisconnectedSubnetsViolationImplementation CreateDisconnectedSubnetsViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 181 is the second BrokenNetViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BrokenNetViolation_intf.IUnplatedPadViolationImplementation CreateUnplatedPadViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 182 is the first of two BrokenSplitPlaneViolation_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BrokenSplitPlaneViolation_intf.IBrokenSplitPlaneViolationImplementation CreateBrokenSplitPlaneViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 183 is the second BrokenSplitPlaneViolation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BrokenSplitPlaneViolation_intf.IDeadCopperSplitPlaneViolationImplementation CreateDeadCopperSplitPlaneViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 184 is the first of two ComponentClearanceViolation_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ComponentClearanceViolation_intf.IComponentClearanceViolationImplementation CreateComponentClearanceViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 185 returns the type with the digit 1 in its name, used as it stands.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ComponentClearanceViolation_intf.IComponentClearance1ViolationImplementation CreateComponentClearance1ViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 186 has a namespace that spells FallingEdge while its type spells FallEdge, so
		/// search by both when tracing it.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_FlightTimeFallingEdgeViolation_intf.ISI_FlightTimeFallEdgeViolationImplementation CreateSI_FlightTimeFallEdgeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 187 follows the same split naming, RisingEdge in the namespace and RiseEdge in the
		/// type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_FlightTimeRisingEdgeViolation_intf.ISI_FlightTimeRiseEdgeViolationImplementation CreateSI_FlightTimeRiseEdgeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 188 is the last violation factory and again uses FallingEdge in the namespace and
		/// FallEdge in the type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SI_MaxSlopeFallingEdgeViolation_intf.ISI_MaxSlopeFallEdgeViolationImplementation CreateSI_MaxSlopeFallEdgeViolationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 189 opens twenty-one LayerObj_intf factories covering slots 189 to 209, starting
		/// with the base layer-object type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.ILayerObjectImplementation CreateLayerObjectImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 190 is the second LayerObj_intf entry and returns the physical layer type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IPhysicalLayerImplementation CreatePhysicalLayerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 191 is the mechanical layer type. The mechanical layer-pairs type is separate, at
		/// slot 204.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IMechanicalLayerImplementation CreateMechanicalLayerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 192 is the coverlay-outline layer type. Its polygon counterpart is at slot 34.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.ICoverlayOutlineLayerImplementation CreateCoverlayOutlineLayerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 193 is the dielectric layer type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IDielectricLayerImplementation CreateDielectricLayerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 194 is the solder-mask layer type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.ISolderMaskLayerImplementation CreateSolderMaskLayerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 195 is the overlay layer type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IOverlayLayerImplementation CreateOverlayLayerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 196 is the paste-mask layer type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IPasteMaskLayerImplementation CreatePasteMaskLayerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 197 is the electrical layer type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IElectricalLayerImplementation CreateElectricalLayerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 198 is the internal-plane type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IInternalPlaneImplementation CreateInternalPlaneImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 199 is the signal layer type, the last single-layer kind in this run.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.ISignalLayerImplementation CreateSignalLayerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 200 returns the drill-layer-pair substacks type, which comes before the
		/// drill-layer-pair type in slot 201.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IDrillLayerPairSubstacksImplementation CreateDrillLayerPairSubstacksImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 201 is the drill-layer-pair type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IDrillLayerPairImplementation CreateDrillLayerPairImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 202 is the counter-hole drill type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.ICounterHoleDrillImplementation CreateCounterHoleDrillImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 203 is the layer-pair list type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.ILayerPairListImplementation CreateLayerPairListImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 204 is the mechanical layer-pairs type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IMechanicalLayerPairsImplementation CreateMechanicalLayerPairsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 205 is the impedance-profile type, which comes before the trace-impedance type in
		/// slot 206.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IImpedanceProfileImplementation CreateImpedanceProfileImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 206 is the trace-impedance type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.ITraceImpedanceImplementation CreateTraceImpedanceImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 207 is the first of three layer-stack types covering slots 207 to 209.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation CreateLayerStackImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 208 is the board layer-stack type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IBoardLayerStackImplementation CreateBoardLayerStackImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 209 closes the LayerObj_intf run with the master layer-stack type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IMasterLayerStackImplementation CreateMasterLayerStackImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 210 is the only Compobj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Compobj_intf.ICompImplementation CreateCompImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 211 is the only Netobj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Netobj_intf.INetImplementation CreateNetImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 212 is the first of two Padobj_intf factories. It returns the calculated-fields
		/// type before the pad type itself.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Padobj_intf.ICalculatedPadFieldsImplementation CreateCalculatedPadFieldsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 213 is the second Padobj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Padobj_intf.IPadImplementation CreatePadImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 214 is the only Viaobj_intf factory. ViaTypeSupport.ViaManager_intf at slot 398 is
		/// separate.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Viaobj_intf.IViaImplementation CreateViaImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 215 is the only ViaStyleParams_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViaStyleParams_intf.IViaStyleParamsImplementation CreateViaStyleParamsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 216 opens six Model_intf factories covering slots 216 to 221.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Model_intf.IModelImplementation CreateModelImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 217 is the generic model variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Model_intf.IModelGenericImplementation CreateModelGenericImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 218 is the extruded model variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Model_intf.IModelExtrudedImplementation CreateModelExtrudedImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 219 is the cylinder model variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Model_intf.IModelCylinderImplementation CreateModelCylinderImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 220 is the sphere model variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Model_intf.IModelSphereImplementation CreateModelSphereImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 221 closes the Model_intf run with the type whose name starts with Real.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Model_intf.IRealModelImplementation CreateRealModelImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 222 is the only PolygonalShapeObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PolygonalShapeObj_intf.IPolygonalShapeImplementation CreatePolygonalShapeImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 223 is the first of three CustomShape factories at slots 223 to 225, each in its
		/// own namespace.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CustomShapeDonutParameters_intf.ICustomShapeDonutParametersImplementation CreateCustomShapeDonutParametersImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 224 is the CustomShapeInfo_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CustomShapeInfo_intf.ICustomShapeInfoImplementation CreateCustomShapeInfoImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 225 is the rectangle-parameters counterpart to the donut parameters in slot 223.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CustomShapeRectParameters_intf.ICustomShapeRectParametersImplementation CreateCustomShapeRectParametersImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 226 is the only factory from AbstractAccordionObject_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AbstractAccordionObject_intf.IAbstractTunableSegmentListImplementation CreateAbstractTunableSegmentListImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 227 is the first of two AccordionObject_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AccordionObject_intf.IAccordionObjectImplementation CreateAccordionObjectImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 228 is the second AccordionObject_intf factory and returns the net-signal
		/// calculator type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AccordionObject_intf.IAccordionNetSignalCalculatorImplementation CreateAccordionNetSignalCalculatorImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 229 is the only AccordionObjectDiffPair_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AccordionObjectDiffPair_intf.IAccordionObjectDiffPairImplementation CreateAccordionObjectDiffPairImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 230 is the only FakeAccordion_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		FakeAccordion_intf.IFakeAccordionImplementation CreateFakeAccordionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 231 is the first of two SmartUnionObject_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SmartUnionObject_intf.ISmartUnionObjectImplementation CreateSmartUnionObjectImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 232 is the second SmartUnionObject_intf factory and returns the moveable variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation CreateMoveableSmartUnionObjectImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 233 is the first of two AccordionTunableObjectDiffPair_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AccordionTunableObjectDiffPair_intf.ITunableDiffSegmentListImplementation CreateTunableDiffSegmentListImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 234 is the second AccordionTunableObjectDiffPair_intf factory. The non-diff-pair
		/// tunable factories come later, at slots 241 and 242.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AccordionTunableObjectDiffPair_intf.ITunableDiffTrackSegmentImplementation CreateTunableDiffTrackSegmentImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 235 opens three SmartUnionCustomTableObject_intf factories, with the plural Columns
		/// type first.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation CreateSmartUnionCustomTableColumnsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 236 is the singular Column type. It differs from slot 235 by one letter, so a slot
		/// mix-up would compile on the unmanaged side unnoticed.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation CreateSmartUnionCustomTableColumnImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 237 closes the SmartUnionCustomTableObject_intf trio with the table-object type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SmartUnionCustomTableObject_intf.ISmartUnionCustomTableObjectImplementation CreateSmartUnionCustomTableObjectImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 238 opens three DrillTableObject_intf factories covering slots 238 to 240.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DrillTableObject_intf.IDrillTableImplementation CreateDrillTableImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 239 is the plural Columns type, which comes before the singular Column type here.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DrillTableObject_intf.IDrillTableColumnsImplementation CreateDrillTableColumnsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 240 is the singular Column type. The order is reversed in the layer-stack-table
		/// trio at slots 244 and 245.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DrillTableObject_intf.IDrillTableColumnImplementation CreateDrillTableColumnImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 241 is the first of two AccordionTunableObject_intf factories and returns the
		/// track-segment type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AccordionTunableObject_intf.ITunableTrackSegmentImplementation CreateTunableTrackSegmentImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 242 is the segment-list type. Compare the abstract list at slot 226 and the
		/// diff-pair list at slot 233.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AccordionTunableObject_intf.ITunableSegmentListImplementation CreateTunableSegmentListImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 243 opens three LayerStackTableObject_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerStackTableObject_intf.ILayerStackTableImplementation CreateLayerStackTableImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 244 is the singular Column type, placed before the plural Columns type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerStackTableObject_intf.ILayerStackTableColumnImplementation CreateLayerStackTableColumnImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 245 is the plural Columns type and closes the LayerStackTableObject_intf trio.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerStackTableObject_intf.ILayerStackTableColumnsImplementation CreateLayerStackTableColumnsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 246 opens four ReuseBlock_intf factories covering slots 246 to 249.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ReuseBlock_intf.IReuseBlockImplementation CreateReuseBlockImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 247 is the ReuseBlock_intf manager type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ReuseBlock_intf.IReuseBlockManagerImplementation CreateReuseBlockManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 248 is the ReuseBlock_intf union-mapper type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ReuseBlock_intf.IReuseBlockUnionMapperImplementation CreateReuseBlockUnionMapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 249 closes the ReuseBlock_intf run with the snippet type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ReuseBlock_intf.IReuseBlockSnippetImplementation CreateReuseBlockSnippetImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 250 is the only MultilineTextObject_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MultilineTextObject_intf.IMultilineTextImplementation CreateMultilineTextImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 251 is the only MetaDataSmartUnion_intf factory. Its type name starts with OLE.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		MetaDataSmartUnion_intf.IOLEMetaDataObjectImplementation CreateOLEMetaDataObjectImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 252 is the ViaShielding_intf factory. Its type name ends in SU before
		/// Implementation.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViaShielding_intf.IViaShieldingSUImplementation CreateViaShieldingSUImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 253 is the ViaStitching_intf factory, with the same SU suffix as slot 252.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViaStitching_intf.IViaStitchingSUImplementation CreateViaStitchingSUImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 254 is the only RectangleToolObject_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RectangleToolObject_intf.IRectangleToolImplementation CreateRectangleToolImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 255 is the options type for ViaShielding, in a separate namespace with an _Options
		/// infix.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViaShielding_Options_intf.IViaShieldingOptionsImplementation CreateViaShieldingOptionsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 256 is the options type for ViaStitching. Its type name says StitchFlood.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViaStitching_Options_intf.IViaStitchFloodOptionsImplementation CreateViaStitchFloodOptionsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 257 begins the rule and constraint factories, which run to slot 330. Most have a
		/// namespace starting with Rule_.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_ShortCircuit_intf.IShortCircuitConstraintImplementation CreateShortCircuitConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 258 is the Rule_MaxMinWidth_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxMinWidth_intf.IMaxMinWidthConstraintImplementation CreateMaxMinWidthConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 259 is the Rule_ComponentClearance_intf factory. The violation counterparts are at
		/// slots 184 and 185.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_ComponentClearance_intf.IComponentClearanceConstraintImplementation CreateComponentClearanceConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 260 is the Rule_MatchedNetLengths_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MatchedNetLengths_intf.IMatchedNetLengthsConstraintImplementation CreateMatchedNetLengthsConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 261 is the Rule_RoutingTopology_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_RoutingTopology_intf.IRoutingTopologyRuleImplementation CreateRoutingTopologyRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 262 is the Rule_RoutingViaStyle_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_RoutingViaStyle_intf.IRoutingViaStyleRuleImplementation CreateRoutingViaStyleRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 263 is the Rule_PowerPlaneConnectStyle_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_PowerPlaneConnectStyle_intf.IPowerPlaneConnectStyleRuleImplementation CreatePowerPlaneConnectStyleRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 264 is the Rule_PowerPlaneClearance_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_PowerPlaneClearance_intf.IPowerPlaneClearanceRuleImplementation CreatePowerPlaneClearanceRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 265 is the Rule_PasteMaskExpansion_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_PasteMaskExpansion_intf.IPasteMaskExpansionRuleImplementation CreatePasteMaskExpansionRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 266 is the Rule_SolderMaskExpansion_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SolderMaskExpansion_intf.ISolderMaskExpansionRuleImplementation CreateSolderMaskExpansionRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 267 is the Rule_PolygonConnectStyle_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_PolygonConnectStyle_intf.IPolygonConnectStyleRuleImplementation CreatePolygonConnectStyleRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 268 sits among the rule factories, but its namespace lacks the Rule_ prefix.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ClearanceRuleWrapper_intf.IClearanceRuleWrapperImplementation CreateClearanceRuleWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 269 is the Rule_FanoutControl_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_FanoutControl_intf.IFanoutControlRuleImplementation CreateFanoutControlRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 270 is the Rule_MaxMinLength_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxMinLength_intf.IMaxMinLengthConstraintImplementation CreateMaxMinLengthConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 271 is the first of two Rule_Confinement_intf factories and returns a region type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_Confinement_intf.IConfinementRegionImplementation CreateConfinementRegionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 272 is the second Rule_Confinement_intf factory and returns the constraint type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_Confinement_intf.IConfinementConstraintImplementation CreateConfinementConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 273 is the Rule_BrokenNet_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_BrokenNet_intf.IBrokenNetRuleImplementation CreateBrokenNetRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 274 is the Rule_ComponentRotations_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_ComponentRotations_intf.IComponentRotationsRuleImplementation CreateComponentRotationsRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 275 is the rising-edge flight-time rule. The falling-edge rule is at slot 311.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_FlightTimeRisingEdge_intf.IRuleFlightTime_RisingEdgeImplementation CreateRuleFlightTime_RisingEdgeImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 276 is the Rule_MaxMinHoleSize_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxMinHoleSize_intf.IMaxMinHoleSizeConstraintImplementation CreateMaxMinHoleSizeConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 277 is the Rule_MaxSignalBaseValue_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxSignalBaseValue_intf.IRuleMaxSignalBaseValueImplementation CreateRuleMaxSignalBaseValueImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 278 is the Rule_MaxUndershootFall_intf factory. Its type name lacks Rule.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxUndershootFall_intf.IMaxUndershootFallImplementation CreateMaxUndershootFallImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 279 is the Rule_MinimumSolderMaskSliver_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MinimumSolderMaskSliver_intf.IMinimumSolderMaskSliverRuleImplementation CreateMinimumSolderMaskSliverRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 280 is the Rule_NetsToIgnore_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_NetsToIgnore_intf.INetsToIgnoreRuleImplementation CreateNetsToIgnoreRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 281 is the Rule_AcuteAngle_intf factory. Its type name lacks Rule, so it differs
		/// from the violation type at slot 150 only by the missing Violation.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_AcuteAngle_intf.IAcuteAngleImplementation CreateAcuteAngleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 282 is the Rule_BackDrilling_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_BackDrilling_intf.IBackDrillingRuleImplementation CreateBackDrillingRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 283 is the Rule_PermittedLayers_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_PermittedLayers_intf.IPermittedLayersRuleImplementation CreatePermittedLayersRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 284 is the Rule_RoutingPriority_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_RoutingPriority_intf.IRoutingPriorityRuleImplementation CreateRoutingPriorityRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 285 is the Rule_SMDToCorner_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SMDToCorner_intf.ISMDToCornerConstraintImplementation CreateSMDToCornerConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 286 is the Rule_HoleToHoleClearance_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_HoleToHoleClearance_intf.IHoleToHoleClearanceConstraintImplementation CreateHoleToHoleClearanceConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 287 is the Rule_MinimumAnnularRing_intf factory. Its type name lacks Rule.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MinimumAnnularRing_intf.IMinimumAnnularRingImplementation CreateMinimumAnnularRingImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 288 is the Rule_SilkToSolderMaskClearance_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SilkToSolderMaskClearance_intf.ISilkToSolderMaskClearanceRuleImplementation CreateSilkToSolderMaskClearanceRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 289 is the Rule_SMDNeckDown_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SMDNeckDown_intf.ISMDNeckDownConstraintImplementation CreateSMDNeckDownConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 290 is the Rule_SMDToPlane_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SMDToPlane_intf.ISMDToPlaneConstraintImplementation CreateSMDToPlaneConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 291 is the Rule_Creepage_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_Creepage_intf.ICreepageRuleImplementation CreateCreepageRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 292 is the Rule_MaxMinHeight_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxMinHeight_intf.IMaxMinHeightConstraintImplementation CreateMaxMinHeightConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 293 is the Rule_ParallelSegment_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_ParallelSegment_intf.IParallelSegmentConstraintImplementation CreateParallelSegmentConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 294 is the Rule_RoutingNeckDown_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_RoutingNeckDown_intf.IRoutingNeckDownRuleImplementation CreateRoutingNeckDownRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 295 is the Rule_SilkToSilkClearance_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SilkToSilkClearance_intf.ISilkToSilkClearanceRuleImplementation CreateSilkToSilkClearanceRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 296 is the Rule_MaximumViaCount_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaximumViaCount_intf.IMaximumViaCountRuleImplementation CreateMaximumViaCountRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 297 is the Rule_SMDPADEntry_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SMDPADEntry_intf.ISMDPADEntryConstraintImplementation CreateSMDPADEntryConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 298 is the Rule_ViasUnderSMD_intf factory, with the plural Vias that the violation
		/// namespace at slot 178 does not use.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_ViasUnderSMD_intf.IViasUnderSMDConstraintImplementation CreateViasUnderSMDConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 299 is the Rule_Wirebond_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_Wirebond_intf.IWirebondRuleImplementation CreateWirebondRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 300 is the Rule_ZAxisClearance_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_ZAxisClearance_intf.IZAxisClearanceRuleImplementation CreateZAxisClearanceRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 301 is the Rule_MaxMinImpedance_intf factory. Its type name puts Rule first.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxMinImpedance_intf.IRuleMaxMinImpedanceImplementation CreateRuleMaxMinImpedanceImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 302 is the Rule_MaxOvershootFall_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxOvershootFall_intf.IMaxOvershootFallImplementation CreateMaxOvershootFallImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 303 is the Rule_MaxSlopeFallingEdge_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxSlopeFallingEdge_intf.IRuleMaxSlopeFallingEdgeImplementation CreateRuleMaxSlopeFallingEdgeImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 304 is the Rule_MaxUndershootRise_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxUndershootRise_intf.IMaxUndershootRiseImplementation CreateMaxUndershootRiseImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 305 is the Rule_MinSignalTopValue_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MinSignalTopValue_intf.IRuleMinSignalTopValueImplementation CreateRuleMinSignalTopValueImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 306 is the Rule_DaisyChainStubLength_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_DaisyChainStubLength_intf.IDaisyChainStubLengthConstraintImplementation CreateDaisyChainStubLengthConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 307 is the Rule_RoutingCornerStyle_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_RoutingCornerStyle_intf.IRoutingCornerStyleRuleImplementation CreateRoutingCornerStyleRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 308 is the Rule_SignalStimulus_intf factory. Its type name carries neither Rule nor
		/// Constraint.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SignalStimulus_intf.ISignalStimulusImplementation CreateSignalStimulusImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 309 is the Rule_SupplyNets_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SupplyNets_intf.IRuleSupplyNetsImplementation CreateRuleSupplyNetsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 310 is the Rule_UnconnectedPin_intf factory. The type name capitalises UnConnected
		/// while the namespace does not.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_UnconnectedPin_intf.IUnConnectedPinRuleImplementation CreateUnConnectedPinRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 311 is the falling-edge flight-time rule, paired with slot 275.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_FlightTimeFallingEdge_intf.IRuleFlightTime_FallingEdgeImplementation CreateRuleFlightTime_FallingEdgeImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 312 is the Rule_LayerPairs_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_LayerPairs_intf.ILayerPairsRuleImplementation CreateLayerPairsRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 313 is the Rule_MaxOvershootRise_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxOvershootRise_intf.IMaxOvershootRiseImplementation CreateMaxOvershootRiseImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 314 is the Rule_MaxSlopeRisingEdge_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_MaxSlopeRisingEdge_intf.IRuleMaxSlopeRisingEdgeImplementation CreateRuleMaxSlopeRisingEdgeImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 315 is the Rule_NetAntennae_intf factory. Its type name starts with Check.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_NetAntennae_intf.ICheckNetAntennaeRuleImplementation CreateCheckNetAntennaeRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 316 is the Rule_ReturnPath_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_ReturnPath_intf.IReturnPathRuleImplementation CreateReturnPathRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 317 is the Rule_RoutingLayers_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_RoutingLayers_intf.IRoutingLayersRuleImplementation CreateRoutingLayersRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 318 is the Rule_SilkToBoardRegionClearance_intf factory, in its own namespace,
		/// unlike the violation at slot 175.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_SilkToBoardRegionClearance_intf.ISilkToBoardRegionClearanceRuleImplementation CreateSilkToBoardRegionClearanceRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 319 is the Rule_UnpouredPolygon_intf factory, which returns a ModifiedPolygon type
		/// as the violation at slot 94 does.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_UnpouredPolygon_intf.IModifiedPolygonRuleImplementation CreateModifiedPolygonRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 320 is the Rule_DifferentialPairs_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_DifferentialPairs_intf.IDifferentialPairsRoutingRuleImplementation CreateDifferentialPairsRoutingRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 321 is the Rule_Clearance_intf factory, the first of four clearance constraints
		/// covering slots 321 to 324.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_Clearance_intf.IClearanceConstraintImplementation CreateClearanceConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 322 is the board-outline clearance constraint.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_BoardOutlineClearance_intf.IBoardOutlineClearanceConstraintImplementation CreateBoardOutlineClearanceConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 323 is the clearance-gap-by-layer constraint.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation CreateClearanceGapByLayerConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 324 is the clearance-matrix constraint. The matrix infrastructure factories are at
		/// slots 329 and 330.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_ClearanceMatrix_intf.IClearanceMatrixConstraintImplementation CreateClearanceMatrixConstraintImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 325 is the first of two Rule_TestPointUsage_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_TestPointUsage_intf.ITestPointUsageImplementation CreateTestPointUsageImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 326 is the Assy variant of the usage type in slot 325.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_TestPointUsage_intf.IAssyTestPointUsageImplementation CreateAssyTestPointUsageImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 327 is the first of two Rule_TestpointStyle_intf factories. The namespace writes
		/// Testpoint while the type writes TestPoint.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_TestpointStyle_intf.ITestPointStyleRuleImplementation CreateTestPointStyleRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 328 is the Assy variant of the style rule.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Rule_TestpointStyle_intf.IAssyTestPointStyleRuleImplementation CreateAssyTestPointStyleRuleImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 329 is the first of two ClearanceMatrixInfrastructure_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ClearanceMatrixInfrastructure_intf.IClearanceMatrixInfrastructureImplementation CreateClearanceMatrixInfrastructureImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 330 is the second ClearanceMatrixInfrastructure_intf factory and returns the Same
		/// variant.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ClearanceMatrixInfrastructure_intf.ISameClearanceMatrixInfrastructureImplementation CreateSameClearanceMatrixInfrastructureImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 331 is the only WirebondObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		WirebondObj_intf.IWirebondImplementation CreateWirebondImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 332 is the only WirebondTemplate_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		WirebondTemplate_intf.IWirebondTemplateImplementation CreateWirebondTemplateImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 333 is the only WireLoopJedec_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		WireLoopJedec_intf.IWireLoopJedecImplementation CreateWireLoopJedecImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 334 begins the container factories, which run to slot 347 and pair most containers
		/// with an iterator. This one is the BucketListContainer_intf container.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BucketListContainer_intf.IBucketListContainerImplementation CreateBucketListContainerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 335 is the BucketListContainer_intf iterator, placed right after its container.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BucketListContainer_intf.IBucketListContainerIteratorImplementation CreateBucketListContainerIteratorImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 336 is the FTreeContainer_intf container.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		FTreeContainer_intf.IFTreeContainerImplementation CreateFTreeContainerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 337 is the FTreeContainer_intf iterator.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		FTreeContainer_intf.IFTreeContainerIteratorImplementation CreateFTreeContainerIteratorImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 338 is the ListContainer_intf container. This namespace returns to the interface at
		/// slot 419, its last slot.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ListContainer_intf.IListContainerImplementation CreateListContainerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 339 is the ListContainer_intf iterator.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ListContainer_intf.IListContainerIteratorImplementation CreateListContainerIteratorImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 340 is the sorted list container, also from ListContainer_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ListContainer_intf.ISortedListContainerImplementation CreateSortedListContainerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 341 is the first of two factories from the dotted namespace
		/// PCBDMSupport.SafeContainerWrapper_intf; it returns an iterator wrapper.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCBDMSupport.SafeContainerWrapper_intf.IPCBDMContainerIteratorWrapperImplementation CreatePCBDMContainerIteratorWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 342 returns the safe container wrapper, which comes after its iterator wrapper,
		/// unlike the container pairs around it.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCBDMSupport.SafeContainerWrapper_intf.IPCBDMSafeContainerWrapperImplementation CreatePCBDMSafeContainerWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 343 is the only StringListContainer_intf factory, with no iterator factory beside
		/// it.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		StringListContainer_intf.IStringListContainerImplementation CreateStringListContainerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 344 is the QuadTreeContainer_intf container.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		QuadTreeContainer_intf.IQuadTreeContainerImplementation CreateQuadTreeContainerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 345 is the QuadTreeContainer_intf iterator.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		QuadTreeContainer_intf.IQuadTreeContainerIteratorImplementation CreateQuadTreeContainerIteratorImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 346 is the STreeContainer_intf container.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		STreeContainer_intf.ISTreeContainerImplementation CreateSTreeContainerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 347 is the STreeContainer_intf iterator and the last of the container run.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		STreeContainer_intf.ISTreeContainerIteratorImplementation CreateSTreeContainerIteratorImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 348 is the only ObjectClassHash_intf factory. It returns a string hash-map type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ObjectClassHash_intf.IStringHashMapImplementation CreateStringHashMapImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 349 opens six LayerHashWrapper_intf factories covering slots 349 to 354.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerHashWrapper_intf.ICustomLayerHashWrapperImplementation CreateCustomLayerHashWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 350 is the first of five LayerTo wrappers; this one maps to Coord.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToCoordWrapperImplementation CreateLayerToCoordWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 351 is the LayerTo wrapper that maps to Boolean.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation CreateLayerToBooleanWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 352 is the LayerTo wrapper that maps to GPCPolygon.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation CreateLayerToGPCPolygonWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 353 is the LayerTo wrapper that maps to Layer.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToLayerWrapperImplementation CreateLayerToLayerWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 354 closes the LayerHashWrapper_intf run with the LayerTo wrapper that maps to
		/// Object.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToObjectWrapperImplementation CreateLayerToObjectWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 355 is the only PinPairsManager_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PinPairsManager_intf.IPinPairsManagerImplementation CreatePinPairsManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 356 is the UnionManager_intf factory. The PCB.UnionManager_intf factory at slot 417
		/// is written with a different qualifier.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		UnionManager_intf.ITrivialUnionManagerImplementation CreateTrivialUnionManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 357 is the only AdditionalBoardRoutingInformation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AdditionalBoardRoutingInformation_intf.IAdditionalBoardRoutingInformationImplementation CreateAdditionalBoardRoutingInformationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 358 is the only SmartUnionManager_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SmartUnionManager_intf.ISmartUnionManagerImplementation CreateSmartUnionManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 359 is the only PCBSimulation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCBSimulation_intf.ISimulationManagerImplementation CreateSimulationManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 360 is the only BoardRegionsManager_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BoardRegionsManager_intf.IBoardRegionsManagerImplementation CreateBoardRegionsManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 361 starts the TSelectedObjectsClass_intf factories at slots 361 to 363 and 365;
		/// this one is the document selection filter.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSelectedObjectsClass_intf.IPcbDocumentSelectionFilterImplementation CreatePcbDocumentSelectionFilterImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 362 is the 3D document selection filter.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSelectedObjectsClass_intf.IPcbDocument3DSelectionFilterImplementation CreatePcbDocument3DSelectionFilterImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 363 is the library selection filter.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSelectedObjectsClass_intf.IPcbLibrarySelectionFilterImplementation CreatePcbLibrarySelectionFilterImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 364 is the only HighlightManager_intf factory. It sits between
		/// TSelectedObjectsClass_intf entries.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		HighlightManager_intf.IGroupHighlightManagerImplementation CreateGroupHighlightManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 365 is the last TSelectedObjectsClass_intf factory, separated from slots 361 to 363
		/// by slot 364.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSelectedObjectsClass_intf.ISelectedObjectsImplementation CreateSelectedObjectsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 366 is the only ViewManager_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViewManager_intf.IViewManagerImplementation CreateViewManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 367 opens three SpecialSpatialWarehouse_intf factories covering slots 367 to 369.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseImplementation CreateSpecialSpatialWarehouseImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 368 returns the SafeWrapper type, placed before the Safe type in slot 369.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeWrapperImplementation CreateSpecialSpatialWarehouseSafeWrapperImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 369 closes the SpecialSpatialWarehouse_intf trio with the Safe type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeImplementation CreateSpecialSpatialWarehouseSafeImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 370 opens three PositiveSolderMask_intf factories covering slots 370 to 372.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PositiveSolderMask_intf.IMaskRegionImplementation CreateMaskRegionImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 371 is the PositiveSolderMask_intf proxy type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PositiveSolderMask_intf.IPositiveMaskProxyImplementation CreatePositiveMaskProxyImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 372 closes the PositiveSolderMask_intf trio with the manager type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PositiveSolderMask_intf.IPositiveMaskManagerImplementation CreatePositiveMaskManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 373 is the only SelectionHistory_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SelectionHistory_intf.ISelectionHistoryImplementation CreateSelectionHistoryImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 374 is the only SelectionMemory_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		SelectionMemory_intf.ISelectionMemoryManagerImplementation CreateSelectionMemoryManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 375 opens four DrillManager_intf factories covering slots 375 to 378.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DrillManager_intf.IHoleHashImplementation CreateHoleHashImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 376 is the DrillManager_intf classifier type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DrillManager_intf.IHoleSizeClassifierImplementation CreateHoleSizeClassifierImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 377 is the DrillManager_intf filter type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DrillManager_intf.IHoleSizeFilterImplementation CreateHoleSizeFilterImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 378 closes the DrillManager_intf run with the manager type itself.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DrillManager_intf.IDrillManagerImplementation CreateDrillManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 379 is the only factory from the dotted namespace PrintedElectronics.Classes_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation CreatePrintedElectronicsPrimitivesImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 380 is the only PlaneManager_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PlaneManager_intf.IPlaneManagerImplementation CreatePlaneManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 381 is the only ProjectVariants_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ProjectVariants_intf.IVariantDataImplementation CreateVariantDataImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 382 is the first of two ExpressionScriptVariables_intf factories and returns the
		/// evaluator type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ExpressionScriptVariables_intf.IPCBExpressionEvaluatorImplementation CreatePCBExpressionEvaluatorImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 383 is the second ExpressionScriptVariables_intf factory and returns the engine
		/// type. ExpressionManagerObj_intf at slot 395 is separate.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation CreatePCBExpressionEngineImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 384 is the only ImpedanceCalculation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation CreateImpedanceEvaluatorImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 385 is the first of two PcbCustomRelief_intf factories.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PcbCustomRelief_intf.ICustomReliefInfoImplementation CreateCustomReliefInfoImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 386 is the second PcbCustomRelief_intf factory. The link factory that follows takes
		/// slot 387, so the connectivity-graph factories occupy slots 387 to 390.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation CreateLayerToCustomReliefInfoImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		// Connectivity graph
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ConnectivityGraph_intf.ILinkImplementation CreateLinkImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 388 is the ConnectivityGraph_intf graph type, after the link type in slot 387.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ConnectivityGraph_intf.IConnectivityGraphImplementation CreateConnectivityGraphImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 389 is the ConnectivityGraph_intf find-path type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ConnectivityGraph_intf.IFindPathImplementation CreateFindPathImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 390 is the last ConnectivityGraph_intf factory and returns the type named Vert.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ConnectivityGraph_intf.IVertImplementation CreateVertImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 391 is the only AxisObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AxisObj_intf.IAxisImplementation CreateAxisImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 392 is the only DiePadBondInfo_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		DiePadBondInfo_intf.IDiePadBondInfoImplementation CreateDiePadBondInfoImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 393 is the only CursorSnapOptions_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CursorSnapOptions_intf.ICursorSnapOptionsImplementation CreateCursorSnapOptionsImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 394 is the only ElectricalCalculation_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ElectricalCalculation_intf.IElectricalCalculationImplementation CreateElectricalCalculationImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 395 is the only ExpressionManagerObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ExpressionManagerObj_intf.IExpressionManagerImplementation CreateExpressionManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 396 is the first of two BoardLayerSets_intf factories; it returns the set type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BoardLayerSets_intf.IBoardLayerSetImplementation CreateBoardLayerSetImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 397 is the second BoardLayerSets_intf factory; it returns the set-manager type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		BoardLayerSets_intf.IBoardLayerSetManagerImplementation CreateBoardLayerSetManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 398 is the only factory from the dotted namespace ViaTypeSupport.ViaManager_intf.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViaTypeSupport.ViaManager_intf.IViaManagerImplementation CreateViaManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 399 opens three GridManager_intf factories covering slots 399 to 401.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridManager_intf.IGridManagerImplementation CreateGridManagerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 400 is the PcbLib variant of the grid manager.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridManager_intf.IGridManagerPcbLibImplementation CreateGridManagerPcbLibImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 401 closes the GridManager_intf trio with an iterator type whose name contains an
		/// underscore.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridManager_intf.IPlacementGuides_IteratorImplementation CreatePlacementGuides_IteratorImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 402 opens twelve GridsNGuides_intf factories covering slots 402 to 413, starting
		/// with the placement-guide type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideImplementation CreatePlacementGuideImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 403 is the placement-grid type, the base before the grid kinds in slots 404 to 408.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGridImplementation CreatePlacementGridImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 404 is the Cartesian grid type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.ICartesianGridImplementation CreateCartesianGridImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 405 is the default board-grid proxy type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IDefaultBoardGridProxyImplementation CreateDefaultBoardGridProxyImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 406 is the polar grid type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IPolarGridImplementation CreatePolarGridImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 407 is the MCAD Cartesian grid type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IMCADCartesianGridImplementation CreateMCADCartesianGridImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 408 is the MCAD polar grid type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IMCADPolarGridImplementation CreateMCADPolarGridImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 409 returns the guide type whose name starts with Real; the guide shapes follow in
		/// slots 410 to 413.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IRealPlacementGuideImplementation CreateRealPlacementGuideImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 410 is the line placement guide.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideLineImplementation CreatePlacementGuideLineImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 411 is the GPCPoly placement guide.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideGPCPolyImplementation CreatePlacementGuideGPCPolyImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 412 is the snap-point placement guide.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideSnapPointImplementation CreatePlacementGuideSnapPointImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 413 closes the GridsNGuides_intf run with the arc placement guide.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideArcImplementation CreatePlacementGuideArcImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 414 is the only AutoRouteGuide_intf factory. The type name drops the Auto prefix.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AutoRouteGuide_intf.IRouteGuideDataImplementation CreateRouteGuideDataImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 415 is the first of two ViolationReport_intf factories and returns the getter type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViolationReport_intf.IViolationGetterImplementation CreateViolationGetterImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 416 is the second ViolationReport_intf factory and returns the report type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ViolationReport_intf.IViolationReportImplementation CreateViolationReportImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 417 is the factory from PCB.UnionManager_intf. Compare UnionManager_intf at slot
		/// 356 when resolving which namespace a caller needs.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCB.UnionManager_intf.IUnionNamesImplementation CreateUnionNamesImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 418 is the only ThickDiffPairTrackObj_intf factory.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation CreateThickDiffPairTrackImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

		/// <summary>
		/// Slot 419 is the last slot and returns a ListContainer_intf type, like slots 338 to 340.
		/// New factory methods belong after this one so that slots 3 to 419 stay where unmanaged
		/// callers expect them.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ListContainer_intf.IListHashContainerImplementation CreateListHashContainerImplementation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argManagedWrapper);

	}
}
