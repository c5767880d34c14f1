/*
 * Declares the COM contract for a factory with 417 methods. Each method takes one [In] interface
 * argument whose type sits in its own namespace and returns System.Object, marshaled as an
 * interface pointer. The methods share no state and need no call order: a caller picks the method
 * whose argument type matches the implementation it holds, passes that object in, and treats the
 * result as an opaque COM object to cast or query. The interface is IUnknown-based, so declaration
 * order fixes its binary layout. The sequence of methods below is part of the contract, not just
 * their names.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Edp.Interfaces;
using PCBDataModel.Interfaces;
using Melnotro.Dxp.Interfaces;

using Melnotro.Pcb.DataModel.Net.Common;

namespace ManagedWrapperFactory_intf
{
	/// <summary>
	/// ComVisible exposes the interface to COM. InterfaceIsIUnknown makes it a pure vtable
	/// interface with no IDispatch, so clients must bind early through slots and cannot call by
	/// name. The Guid is the interface identifier that clients pass to QueryInterface, and it stays
	/// valid only while the method count, order and signatures stay as they are. QueryInterface,
	/// AddRef and Release hold slots 0 to 2, so the 417 methods below fill slots 3 through 419.
	/// Inserting, removing or reordering any method shifts every later slot. Appending after the
	/// last method leaves the earlier slots where they were.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("1A390F89-7B76-43A8-9447-02B9115420AA")]
	public interface IManagedWrapperFactory
	{
		/// <summary>
		/// Slot 3, the first slot after IUnknown. The marshaling shown here repeats on every
		/// method. The argument is marshaled [In] only, from caller to callee, as a pointer to the
		/// declared interface. MarshalAs(UnmanagedType.Interface) on an Object return behaves like
		/// UnmanagedType.IUnknown, so a COM caller receives an IUnknown pointer. A method's slot is
		/// its position in this list plus two. For example, CreateTrackWrapper is the fourteenth
		/// method, so it sits at slot 16. These attributes apply only across the COM boundary; a
		/// managed call to a managed implementation returns the Object without marshaling.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateContainedObjectWrapper([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argImpl);
		/// <summary>
		/// Slot 4. The return type is plain Object, so nothing in the signature ties the result to
		/// the Coordinates_intf argument type. The caller must cast the result or QueryInterface on
		/// it, and a wrong guess shows up only at run time, as an InvalidCastException in managed
		/// code or a failed QueryInterface in native code. The method name differs from
		/// CreateCoordinateWrapper at slot 50, whose argument comes from Coordobj_intf, by one
		/// letter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCoordinatesWrapper([In][MarshalAs(UnmanagedType.Interface)] Coordinates_intf.ICoordinatesImplementation argImpl);
		/// <summary>
		/// Slots 5 through 15 hold the eleven methods whose argument types come from Datalib0_intf.
		/// Argument types throughout the interface are written with their namespace prefix instead
		/// of being brought in by a using directive. Two namespaces could therefore declare the
		/// same type name without a clash in these signatures.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePrimitiveWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateGroupWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateGroupContainerWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupContainerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateObjectClassWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IObjectClassImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateObjectClassClusterWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IObjectClassClusterImplementation argImpl);
		/// <summary>
		/// Slots 10 to 14 are five component-class methods, from CreateComponentSubSetClassWrapper
		/// through CreateOutsideBoardComponentClassWrapper. Each takes a different Datalib0_intf
		/// interface. The argument type is chosen by distinct method names, not by overloads, so
		/// the caller picks the slot by name at compile time.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateComponentSubSetClassWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IComponentSubSetClassImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTopSideComponentClassWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.ITopSideComponentClassImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBottomSideComponentClassWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IBottomSideComponentClassImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateInsideBoardComponentClassWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IInsideBoardComponentClassImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateOutsideBoardComponentClassWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IOutsideBoardComponentClassImplementation argImpl);
		/// <summary>
		/// Slot 15 closes the Datalib0_intf run. The next method, CreateTrackWrapper, starts a
		/// stretch where most methods draw their argument from a namespace of their own.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateKeepoutPrimitiveWrapper([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IKeepoutPrimitiveImplementation argImpl);
		/// <summary>
		/// Slots 16 to 19 take argument types from four separate namespaces: Trackobj_intf,
		/// Arcobj_intf, Fillobj_intf and Textobj_intf. Each of these namespaces supplies exactly
		/// one method here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTrackWrapper([In][MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateArcWrapper([In][MarshalAs(UnmanagedType.Interface)] Arcobj_intf.IArcImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateFillWrapper([In][MarshalAs(UnmanagedType.Interface)] Fillobj_intf.IFillImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTextWrapper([In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argImpl);
		/// <summary>
		/// Slots 20 and 21 both take EmbeddedBoardobj_intf types. The first name is the longest
		/// stem in that namespace, and it still follows the Create, type stem, Wrapper naming used
		/// throughout the interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCustomPrimitiveIteratorFilterEmbeddedBoardWrapper([In][MarshalAs(UnmanagedType.Interface)] EmbeddedBoardobj_intf.ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateEmbeddedBoardWrapper([In][MarshalAs(UnmanagedType.Interface)] EmbeddedBoardobj_intf.IEmbeddedBoardImplementation argImpl);
		/// <summary>
		/// Slot 22, the only method taking a RectObj_intf type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRectangularPrimitiveWrapper([In][MarshalAs(UnmanagedType.Interface)] RectObj_intf.IRectangularPrimitiveImplementation argImpl);
		/// <summary>
		/// Slots 23 to 25 take SplitPlaneObj_intf types. CreatePolyRegionTileWrapper is one of
		/// them, which makes three similar names in three namespaces: this one,
		/// CreatePolyRegionWrapper in PolyRegionObj_intf and CreateTilePolyRegionWrapper in
		/// TilePolyRegionObj_intf. Only the argument's namespace tells them apart.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSplitPlaneWrapper([In][MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.ISplitPlaneImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePolyRegionTileWrapper([In][MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.IPolyRegionTileImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSplitPlaneRegionWrapper([In][MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.ISplitPlaneRegionImplementation argImpl);
		/// <summary>
		/// Slots 26 and 27 take PolyRegionObj_intf types. The point-list method comes before the
		/// region method, and that order is fixed by the layout like every other position in the
		/// list.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCoordPointListWrapper([In][MarshalAs(UnmanagedType.Interface)] PolyRegionObj_intf.ICoordPointListImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePolyRegionWrapper([In][MarshalAs(UnmanagedType.Interface)] PolyRegionObj_intf.IPolyRegionImplementation argImpl);
		/// <summary>
		/// Slots 28 to 30 each take a type from a single-method namespace: Fromtobj_intf,
		/// BoardRegionObj_intf and ComponentBodyObj_intf.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateFromToWrapper([In][MarshalAs(UnmanagedType.Interface)] Fromtobj_intf.IFromToImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardRegionWrapper([In][MarshalAs(UnmanagedType.Interface)] BoardRegionObj_intf.IBoardRegionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateComponentBodyWrapper([In][MarshalAs(UnmanagedType.Interface)] ComponentBodyObj_intf.IComponentBodyImplementation argImpl);
		/// <summary>
		/// Slots 31 to 35 are the five Polyobj_intf methods. They run from the abstract polygon
		/// type through the signal-plane-layer polygon type, each with its own implementation
		/// interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAbstractPolygonWrapper([In][MarshalAs(UnmanagedType.Interface)] Polyobj_intf.IAbstractPolygonImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePourablePolygonWrapper([In][MarshalAs(UnmanagedType.Interface)] Polyobj_intf.IPourablePolygonImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSignalLayerPolygonWrapper([In][MarshalAs(UnmanagedType.Interface)] Polyobj_intf.ISignalLayerPolygonImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCoverlayOutlinePolygonWrapper([In][MarshalAs(UnmanagedType.Interface)] Polyobj_intf.ICoverlayOutlinePolygonImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSignalPlaneLayerPolygonWrapper([In][MarshalAs(UnmanagedType.Interface)] Polyobj_intf.ISignalPlaneLayerPolygonImplementation argImpl);
		/// <summary>
		/// Slots 36 to 38 take BoardOutlineObj_intf types: two split-board-region methods and then
		/// the board outline method.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSplitBoardRegionLineWrapper([In][MarshalAs(UnmanagedType.Interface)] BoardOutlineObj_intf.ISplitBoardRegionLineImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSplitBoardRegionArcPolylineWrapper([In][MarshalAs(UnmanagedType.Interface)] BoardOutlineObj_intf.ISplitBoardRegionArcPolylineImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardOutlineWrapper([In][MarshalAs(UnmanagedType.Interface)] BoardOutlineObj_intf.IBoardOutlineImplementation argImpl);
		/// <summary>
		/// Slot 39, the only BendingLineObj_intf method.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBendingLineWrapper([In][MarshalAs(UnmanagedType.Interface)] BendingLineObj_intf.IBendingLineImplementation argImpl);
		/// <summary>
		/// Slots 40 and 41 take SplitPolyLineAbstractObj_intf types. The anchor-point method comes
		/// before the abstract split-polyline method.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAnchorPointWrapper([In][MarshalAs(UnmanagedType.Interface)] SplitPolyLineAbstractObj_intf.IAnchorPointImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSplitPolyLineAbstractWrapper([In][MarshalAs(UnmanagedType.Interface)] SplitPolyLineAbstractObj_intf.ISplitPolyLineAbstractImplementation argImpl);
		/// <summary>
		/// Slot 42 takes a TilePolyRegionObj_intf type. It is the third of the three similar
		/// poly-region tile names, so check the argument type when choosing between them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTilePolyRegionWrapper([In][MarshalAs(UnmanagedType.Interface)] TilePolyRegionObj_intf.ITilePolyRegionImplementation argImpl);
		/// <summary>
		/// Slots 43 and 44 take types from a two-part namespace path,
		/// BrokenNetAnalyzer.Primitives_intf. These are the first arguments here whose namespace
		/// has a dotted prefix, and their namespace is separate from BrokenNetViolation_intf at
		/// slots 180 and 181.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSingleLayerPadWrapper([In][MarshalAs(UnmanagedType.Interface)] BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSingleLayerPadConnectedToInternalPlaneWrapper([In][MarshalAs(UnmanagedType.Interface)] BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadConnectedToInternalPlaneImplementation argImpl);
		/// <summary>
		/// Slots 45 and 46 take Connobj_intf types, the plain connection first and then the jumper
		/// connection.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateConnectionWrapper([In][MarshalAs(UnmanagedType.Interface)] Connobj_intf.IConnectionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateJumperConnectionWrapper([In][MarshalAs(UnmanagedType.Interface)] Connobj_intf.IJumperConnectionImplementation argImpl);
		/// <summary>
		/// Slots 47 to 50 each take a type from a single-method namespace: PinPairs_intf,
		/// DifferentialPairObj_intf, ClipBoardObj_intf and Coordobj_intf.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePinPairWrapper([In][MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDifferentialPairWrapper([In][MarshalAs(UnmanagedType.Interface)] DifferentialPairObj_intf.IDifferentialPairImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateClipBoardWrapper([In][MarshalAs(UnmanagedType.Interface)] ClipBoardObj_intf.IClipBoardImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCoordinateWrapper([In][MarshalAs(UnmanagedType.Interface)] Coordobj_intf.ICoordinateImplementation argImpl);
		/// <summary>
		/// Slots 51 to 53 take Complib_intf types. Two more Complib_intf methods follow at slots 56
		/// and 57, after the PrimitiveCounter_intf and BoardFabInfo_intf methods, so the methods
		/// are not grouped by namespace. Moving them next to these would renumber slots 54 to 57.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDimensionsStorageWrapper([In][MarshalAs(UnmanagedType.Interface)] Complib_intf.IDimensionsStorageImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLibComponentWrapper([In][MarshalAs(UnmanagedType.Interface)] Complib_intf.ILibComponentImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSmartUnionsStorageWrapper([In][MarshalAs(UnmanagedType.Interface)] Complib_intf.ISmartUnionsStorageImplementation argImpl);
		/// <summary>
		/// Slots 54 and 55 sit between the two Complib_intf runs, with one method each from
		/// PrimitiveCounter_intf and BoardFabInfo_intf.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePrimitiveCounterWrapper([In][MarshalAs(UnmanagedType.Interface)] PrimitiveCounter_intf.IPrimitiveCounterImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardFabInfoWrapper([In][MarshalAs(UnmanagedType.Interface)] BoardFabInfo_intf.IBoardFabInfoImplementation argImpl);
		/// <summary>
		/// Slots 56 and 57 are the second Complib_intf run: the component library and its
		/// no-server-document variant, which take two distinct implementation interfaces.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePCBComponentLibraryWrapper([In][MarshalAs(UnmanagedType.Interface)] Complib_intf.IPCBComponentLibraryImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePCBComponentLibraryNoServerDocumentWrapper([In][MarshalAs(UnmanagedType.Interface)] Complib_intf.IPCBComponentLibraryNoServerDocumentImplementation argImpl);
		/// <summary>
		/// Slots 58 to 63 each take a type from a single-method namespace: Embedobj_intf,
		/// NonIntrusiveGroupObj_intf, ViaClusterObj_intf, Boardobj_intf, PositiveMaskObj_intf and
		/// SheetObj_intf. PositiveMaskObj_intf is a separate namespace from
		/// PositiveSolderMask_intf, which serves slots 370 to 372.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateEmbeddedWrapper([In][MarshalAs(UnmanagedType.Interface)] Embedobj_intf.IEmbeddedImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateNonIntrusiveGroupWrapper([In][MarshalAs(UnmanagedType.Interface)] NonIntrusiveGroupObj_intf.INonIntrusiveGroupImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaClusterWrapper([In][MarshalAs(UnmanagedType.Interface)] ViaClusterObj_intf.IViaClusterImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardWrapper([In][MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePositiveMaskWrapper([In][MarshalAs(UnmanagedType.Interface)] PositiveMaskObj_intf.IPositiveMaskImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePCBSheetWrapper([In][MarshalAs(UnmanagedType.Interface)] SheetObj_intf.IPCBSheetImplementation argImpl);
		/// <summary>
		/// Slots 64 to 68 take AdditionalPrimitive3DInformation_intf types. In each of these method
		/// names a digit follows Create, which is a legal identifier because the name itself still
		/// begins with a letter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object Create3DDataWrapper([In][MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DDataImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object Create3DTrackDataWrapper([In][MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DTrackDataImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object Create3DGroupDataWrapper([In][MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object Create3DCompDataWrapper([In][MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DCompDataImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object Create3DRegionDataWrapper([In][MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation argImpl);
		/// <summary>
		/// Slots 69 through 89 are the 21 Dimenobj_intf methods, the largest run up to this point.
		/// Positioner, dimension and positioner-variant types appear in one block, so any insertion
		/// here shifts the whole block and everything after it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IPositionerImplementation argImpl);
		/// <summary>
		/// Slots 70 to 80 cover the eleven dimension types, from CreateDimensionWrapper through
		/// CreateRadialDiameterDimensionWrapper. Each takes its own implementation interface, and
		/// none takes the base dimension type in place of a specific one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLinearDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILinearDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAngularDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IAngularDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRadialDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IRadialDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLeaderDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILeaderDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDatumDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IDatumDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBaselineDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IBaselineDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCenterDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ICenterDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateOriginalDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IOriginalDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLinearDiameterDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILinearDiameterDimensionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRadialDiameterDimensionWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IRadialDiameterDimensionImplementation argImpl);
		/// <summary>
		/// Slots 81 to 89 cover the nine positioner variants, from linear through radial diameter.
		/// Their order follows the dimension list above only partly, so do not assume a
		/// positioner's slot from its matching dimension's slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLinearPositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILinearPositionerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAngularPositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IAngularPositionerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRadialPositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IRadialPositionerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCenterPositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ICenterPositionerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLeaderPositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILeaderPositionerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDatumPositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IDatumPositionerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBaselinePositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IBaselinePositionerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLinearDiameterPositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.ILinearDiameterPositionerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRadialDiameterPositionerWrapper([In][MarshalAs(UnmanagedType.Interface)] Dimenobj_intf.IRadialDiameterPositionerImplementation argImpl);
		/// <summary>
		/// Slots 90 through 188, 99 methods, all take argument types from namespaces whose names
		/// contain Violation. The first is GenericViolation_intf at slot 90 and the last is
		/// SI_MaxSlopeFallingEdgeViolation_intf at slot 188.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argImpl);
		/// <summary>
		/// Slot 91 takes a ClearanceViolation_intf type. Do not confuse it with
		/// ComponentClearanceViolation_intf at slots 184 and 185 or
		/// BoardOutlineClearanceViolation_intf at slot 152.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateClearanceViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ClearanceViolation_intf.IClearanceViolationImplementation argImpl);
		/// <summary>
		/// Slots 92 and 93 take BaseCustomDrawViolation_intf types: the base custom-drawn violation
		/// and then the centered one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBaseCustomDrawnViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCenteredCustomDrawnViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation argImpl);
		/// <summary>
		/// Slots 94 and 95 take UnpouredPolygonViolation_intf and NetAntennaViolation_intf types.
		/// In the first, the namespace and the method stem differ in name: the method says
		/// ModifiedPolygon while the namespace says UnpouredPolygon.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateModifiedPolygonViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] UnpouredPolygonViolation_intf.IModifiedPolygonViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateNetAntennaeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] NetAntennaViolation_intf.INetAntennaeViolationImplementation argImpl);
		/// <summary>
		/// Slots 96 through 103 are the eight MinimumWidthViolation_intf methods. The two MaxWidth
		/// methods at the end also come from this namespace, so look up these types by namespace
		/// rather than by the word in the method name.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinWidthViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinWidthStubTrackViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubTrackViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinWidthStubArcViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubArcViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinWidthStubFillViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubFillViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinWidthStubViaViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubViaViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinWidthStubPadViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMinWidthStubPadViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxWidthTrackViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMaxWidthTrackViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxWidthArcViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinimumWidthViolation_intf.IMaxWidthArcViolationImplementation argImpl);
		/// <summary>
		/// Slots 104 to 109 take types from six SI_ namespaces, one method each. Three more SI_
		/// violation methods appear at slots 118 and 119, and another three at slots 186 to 188.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_MaxOvershootRiseViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_MaxOvershootRiseViolation_intf.ISI_MaxOvershootRiseViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_MaxSignalBaseValueViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_MaxSignalBaseValueViolation_intf.ISI_MaxSignalBaseValueViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_MaxSlopeRisingEdgeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_MaxSlopeRisingEdgeViolation_intf.ISI_MaxSlopeRisingEdgeViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_MaxUndershootFallViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_MaxUndershootFallViolation_intf.ISI_MaxUndershootFallViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_MaxUndershootRiseViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_MaxUndershootRiseViolation_intf.ISI_MaxUndershootRiseViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_MinSignalTopValueViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_MinSignalTopValueViolation_intf.ISI_MinSignalTopValueViolationImplementation argImpl);
		/// <summary>
		/// Slots 110 and 111 take StarvedThermalViolation_intf and WirebondLengthViolation_intf
		/// types. The other wirebond violation methods are at slots 146 and 147, in namespaces of
		/// their own.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateStarvedThermalViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] StarvedThermalViolation_intf.IStarvedThermalViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateWirebondLengthViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] WirebondLengthViolation_intf.IWirebondLengthViolationImplementation argImpl);
		/// <summary>
		/// Slots 112 and 113 both take MatchedNetLengthsViolation_intf types: a phase-matching area
		/// type first, then the matched-net-lengths violation itself.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePhaseMatchingViolatedAreaWrapper([In][MarshalAs(UnmanagedType.Interface)] MatchedNetLengthsViolation_intf.IPhaseMatchingViolatedAreaImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMatchedNetLengthsViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MatchedNetLengthsViolation_intf.IMatchedNetLengthsViolationImplementation argImpl);
		/// <summary>
		/// Slots 114 to 117 each take a type from a single-method violation namespace: maximum via
		/// count, max/min length, room confinement and routing neck-down.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaximumViaCountViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaximumViaCountViolation_intf.IMaximumViaCountViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinLengthViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaxMinLengthViolation_intf.IMaxMinLengthViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoomConfinementViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] RoomConfinementViolation_intf.IRoomConfinementViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingNeckDownViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] RoutingNeckDownViolation_intf.IRoutingNeckDownViolationImplementation argImpl);
		/// <summary>
		/// Slots 118 and 119 return to the SI_ pattern. CreateSI_MaxOvershootFallViolationWrapper
		/// at slot 119 is separate from CreateMaxOvershootFallWrapper at slot 302, whose argument
		/// comes from Rule_MaxOvershootFall_intf.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_MaxMinImpedanceViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_MaxMinImpedanceViolation_intf.ISI_MaxMinImpedanceViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_MaxOvershootFallViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_MaxOvershootFallViolation_intf.ISI_MaxOvershootFallViolationImplementation argImpl);
		/// <summary>
		/// Slots 120 through 138 are the 19 TestpointViolation_intf methods, in three runs: two
		/// TestpointSingleObj methods, six TPUViolation_ methods and eleven TPSViolation_ methods.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTestpointSingleObjViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITestpointSingleObjViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTestpointSingleObjSizeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITestpointSingleObjSizeViolationImplementation argImpl);
		/// <summary>
		/// Slots 122 to 127 are the six TPUViolation_ methods. Underscores in the type stem carry
		/// into the method name unchanged, as in CreateTPUViolation_IllegalTentedWrapper.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPUViolation_IllegalTentedWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_IllegalTentedImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPUViolation_MissingStyleRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_MissingStyleRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPUViolation_MissingSingleTPWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_MissingSingleTPImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPUViolation_IllegalTPWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_IllegalTPImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPUViolation_MissingLeafTPWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_MissingLeafTPImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPUViolation_IllegalNonLeafTPWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPUViolation_IllegalNonLeafTPImplementation argImpl);
		/// <summary>
		/// Slots 128 to 138 are the eleven TPSViolation_ methods, from the hole-size check through
		/// the via-hole clearance check.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_MinMaxHoleSizeWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_MinMaxHoleSizeImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_MinMaxShapeSizeWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_MinMaxShapeSizeImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_IllegalTPSideWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_IllegalTPSideImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_IllegalObjSideWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_IllegalObjSideImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_OffGridWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_OffGridImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_IllegalUnderCompWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_IllegalUnderCompImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_MinSpacingWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_MinSpacingImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_CompBodyClrncWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_CompBodyClrncImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_BoardEdgeClrncWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_BoardEdgeClrncImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_PadHoleClrncWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_PadHoleClrncImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTPSViolation_ViaHoleClrncWrapper([In][MarshalAs(UnmanagedType.Interface)] TestpointViolation_intf.ITPSViolation_ViaHoleClrncImplementation argImpl);
		/// <summary>
		/// Slots 139 through 160 are 22 methods, each taking a type from a violation namespace of
		/// its own, from PermittedLayersViolation_intf through DaisyChainStubViolation_intf.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePermittedLayersViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] PermittedLayersViolation_intf.IPermittedLayersViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingLayersViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] RoutingLayersViolation_intf.IRoutingLayersViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateHoleToHoleViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] HoleToHoleViolation_intf.IHoleToHoleViolationImplementation argImpl);
		/// <summary>
		/// Slot 142 takes a MinimumAnnularRingViolation_intf type. CreateMinimumAnnularRingWrapper
		/// at slot 287 takes a Rule_MinimumAnnularRing_intf type, so the two names differ only by
		/// the word Violation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinimumAnnularRingViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinimumAnnularRingViolation_intf.IMinimumAnnularRingViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinSolderMaskSliverViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MinSolderMaskSliverViolation_intf.IMinSolderMaskSliverViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSilkToSolderMaskClearanceViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SilkToSolderMaskClearanceViolation_intf.ISilkToSolderMaskClearanceViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSMDToCornerViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SMDToCornerViolation_intf.ISMDToCornerViolationImplementation argImpl);
		/// <summary>
		/// Slots 146 and 147 take wirebond margin and wire-to-wire violation types from two
		/// separate namespaces.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateWirebondMarginViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] WirebondMarginViolation_intf.IWirebondMarginViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateWirebondWireToWireViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] WirebondWireToWireViolation_intf.IWirebondWireToWireViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateZAxisClearanceViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ZAxisClearanceViolation_intf.IZAxisClearanceViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateUnconnectedPinViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] UnconnectedPinViolation_intf.IUnconnectedPinViolationImplementation argImpl);
		/// <summary>
		/// Slot 150 takes an AcuteAngleViolation_intf type. It is distinct from
		/// CreateAcuteAngleWrapper at slot 281, whose argument type comes from
		/// Rule_AcuteAngle_intf.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAcuteAngleViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] AcuteAngleViolation_intf.IAcuteAngleViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBackdrillViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] BackdrillViolation_intf.IBackdrillViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardOutlineClearanceViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] BoardOutlineClearanceViolation_intf.IBoardOutlineClearanceViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCreepageViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] CreepageViolation_intf.ICreepageViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinComponentHeightViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaxMinComponentHeightViolation_intf.IMaxMinComponentHeightViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateReturnPathViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ReturnPathViolation_intf.IReturnPathViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingTopologyViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] RoutingTopologyViolation_intf.IRoutingTopologyViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingViaStyleViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] RoutingViaStyleViolation_intf.IRoutingViaStyleViolationImplementation argImpl);
		/// <summary>
		/// Slots 158 to 160 take short-circuit, SMD pad entry and daisy-chain stub violation types.
		/// CreateShortCircuitConstraintWrapper at slot 257 is the Rule_ counterpart of the first.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateShortCircuitViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ShortCircuitViolation_intf.IShortCircuitViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSMDPADEntryViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SMDPADEntryViolation_intf.ISMDPADEntryViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDaisyChainStubViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] DaisyChainStubViolation_intf.IDaisyChainStubViolationImplementation argImpl);
		/// <summary>
		/// Slots 161 to 163 take LayerPairsViolation_intf types: the general layer-pairs violation,
		/// then the via variant, then the pad variant.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerPairsViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerPairsViolation_intf.ILayerPairsViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaLayerPairsViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerPairsViolation_intf.IViaLayerPairsViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePadLayerPairsViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerPairsViolation_intf.IPadLayerPairsViolationImplementation argImpl);
		/// <summary>
		/// Slots 164 through 170 are the seven MaxMinHoleSizeViolation_intf methods. Hole size, via
		/// hole size, pad slot height and width, round and square pad hole sizes and counter-hole
		/// size each have a separate implementation interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinHoleSizeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinHoleSizeViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinViaHoleSizeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinViaHoleSizeViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinPadSlotHeightViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinPadSlotHeightViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinPadSlotWidthViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinPadSlotWidthViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinPadRndHoleSizeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinPadRndHoleSizeViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinPadSqHoleSizeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinPadSqHoleSizeViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinCounterHoleSizeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] MaxMinHoleSizeViolation_intf.IMaxMinCounterHoleSizeViolationImplementation argImpl);
		/// <summary>
		/// Slots 171 and 172 take ParallelSegmentViolation_intf types, the plain violation and then
		/// the empty one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateParallelSegmentViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ParallelSegmentViolation_intf.IParallelSegmentViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateEmptyParallelSegmentViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ParallelSegmentViolation_intf.IEmptyParallelSegmentViolationImplementation argImpl);
		/// <summary>
		/// Slot 173 takes a DifferentialPairsViolation_intf type. Its method stem, DiffPairs, is
		/// shorter than the namespace name.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDiffPairsViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] DifferentialPairsViolation_intf.IDiffPairsViolationImplementation argImpl);
		/// <summary>
		/// Slots 174 and 175 both take SilkToSilkClearanceViolation_intf types, and the
		/// silk-to-board-region type is one of them. The matching rules sit in two separate
		/// namespaces, Rule_SilkToSilkClearance_intf at slot 295 and
		/// Rule_SilkToBoardRegionClearance_intf at slot 318, so the grouping differs between
		/// violations and rules.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSilkToSilkClearanceViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SilkToSilkClearanceViolation_intf.ISilkToSilkClearanceViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSilkToBoardRegionClearanceViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SilkToSilkClearanceViolation_intf.ISilkToBoardRegionClearanceViolationImplementation argImpl);
		/// <summary>
		/// Slots 176 and 177 take SMD neck-down and SMD-to-plane violation types, each from its own
		/// namespace.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSMDNeckDownViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SMDNeckDownViolation_intf.ISMDNeckDownViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSMDToPlaneViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SMDToPlaneViolation_intf.ISMDToPlaneViolationImplementation argImpl);
		/// <summary>
		/// Slots 178 and 179 take ViaUnderSMDViolation_intf types. The pad-under-SMD type lives in
		/// this namespace too.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaUnderSMDViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ViaUnderSMDViolation_intf.IViaUnderSMDViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePadUnderSMDViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ViaUnderSMDViolation_intf.IPadUnderSMDViolationImplementation argImpl);
		/// <summary>
		/// Slots 180 and 181 take BrokenNetViolation_intf types: the disconnected-subnets violation
		/// and the unplated-pad violation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDisconnectedSubnetsViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] BrokenNetViolation_intf.IDisconnectedSubnetsViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateUnplatedPadViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] BrokenNetViolation_intf.IUnplatedPadViolationImplementation argImpl);
		/// <summary>
		/// Slots 182 and 183 take BrokenSplitPlaneViolation_intf types, the broken split plane
		/// first and then the dead-copper variant.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBrokenSplitPlaneViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] BrokenSplitPlaneViolation_intf.IBrokenSplitPlaneViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDeadCopperSplitPlaneViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] BrokenSplitPlaneViolation_intf.IDeadCopperSplitPlaneViolationImplementation argImpl);
		/// <summary>
		/// Slots 184 and 185 take ComponentClearanceViolation_intf types. The two method names
		/// differ only by the digit 1, and each maps to its own implementation interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateComponentClearanceViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ComponentClearanceViolation_intf.IComponentClearanceViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateComponentClearance1ViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] ComponentClearanceViolation_intf.IComponentClearance1ViolationImplementation argImpl);
		/// <summary>
		/// Slots 186 to 188 close the violation range with three SI_ methods from three namespaces.
		/// The namespaces spell the edges in full as FallingEdge and RisingEdge, while the method
		/// stems shorten them to FallEdge and RiseEdge.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_FlightTimeFallEdgeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_FlightTimeFallingEdgeViolation_intf.ISI_FlightTimeFallEdgeViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_FlightTimeRiseEdgeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_FlightTimeRisingEdgeViolation_intf.ISI_FlightTimeRiseEdgeViolationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSI_MaxSlopeFallEdgeViolationWrapper([In][MarshalAs(UnmanagedType.Interface)] SI_MaxSlopeFallingEdgeViolation_intf.ISI_MaxSlopeFallEdgeViolationImplementation argImpl);
		/// <summary>
		/// Slots 189 through 209 are the 21 LayerObj_intf methods. They cover layer kinds, drill
		/// layer pairs, counter-hole drills, layer pair lists, impedance types and the layer
		/// stacks.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerObjectWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePhysicalLayerWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IPhysicalLayerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMechanicalLayerWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IMechanicalLayerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCoverlayOutlineLayerWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ICoverlayOutlineLayerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDielectricLayerWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDielectricLayerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSolderMaskLayerWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ISolderMaskLayerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateOverlayLayerWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IOverlayLayerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePasteMaskLayerWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IPasteMaskLayerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateElectricalLayerWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IElectricalLayerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateInternalPlaneWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IInternalPlaneImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSignalLayerWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ISignalLayerImplementation argImpl);
		/// <summary>
		/// Slots 200 to 202 take the drill-layer-pair substacks, drill-layer-pair and counter-hole
		/// drill types. The first two names share a prefix, so read the full name before picking
		/// one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDrillLayerPairSubstacksWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDrillLayerPairSubstacksImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDrillLayerPairWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IDrillLayerPairImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCounterHoleDrillWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ICounterHoleDrillImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerPairListWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerPairListImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMechanicalLayerPairsWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IMechanicalLayerPairsImplementation argImpl);
		/// <summary>
		/// Slots 205 and 206 take the impedance profile and trace impedance types.
		/// ImpedanceCalculation_intf at slot 384 is a separate namespace.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateImpedanceProfileWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IImpedanceProfileImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTraceImpedanceWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ITraceImpedanceImplementation argImpl);
		/// <summary>
		/// Slots 207 to 209 take three distinct layer-stack types: the plain one, the board one and
		/// the master one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerStackWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardLayerStackWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IBoardLayerStackImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMasterLayerStackWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IMasterLayerStackImplementation argImpl);
		/// <summary>
		/// Slots 210 and 211 take Compobj_intf and Netobj_intf types, one method each.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCompWrapper([In][MarshalAs(UnmanagedType.Interface)] Compobj_intf.ICompImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateNetWrapper([In][MarshalAs(UnmanagedType.Interface)] Netobj_intf.INetImplementation argImpl);
		/// <summary>
		/// Slots 212 and 213 take Padobj_intf types, the calculated pad fields first and then the
		/// pad. Slots 214 and 215 follow with via and via style parameter types from two more
		/// namespaces.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCalculatedPadFieldsWrapper([In][MarshalAs(UnmanagedType.Interface)] Padobj_intf.ICalculatedPadFieldsImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePadWrapper([In][MarshalAs(UnmanagedType.Interface)] Padobj_intf.IPadImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaWrapper([In][MarshalAs(UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaStyleParamsWrapper([In][MarshalAs(UnmanagedType.Interface)] ViaStyleParams_intf.IViaStyleParamsImplementation argImpl);
		/// <summary>
		/// Slots 216 to 221 take the six Model_intf types, from the base model through the real
		/// model.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateModelWrapper([In][MarshalAs(UnmanagedType.Interface)] Model_intf.IModelImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateModelGenericWrapper([In][MarshalAs(UnmanagedType.Interface)] Model_intf.IModelGenericImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateModelExtrudedWrapper([In][MarshalAs(UnmanagedType.Interface)] Model_intf.IModelExtrudedImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateModelCylinderWrapper([In][MarshalAs(UnmanagedType.Interface)] Model_intf.IModelCylinderImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateModelSphereWrapper([In][MarshalAs(UnmanagedType.Interface)] Model_intf.IModelSphereImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRealModelWrapper([In][MarshalAs(UnmanagedType.Interface)] Model_intf.IRealModelImplementation argImpl);
		/// <summary>
		/// Slots 222 to 225 take types from four single-method namespaces: a polygonal shape and
		/// three custom shape types.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePolygonalShapeWrapper([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCustomShapeDonutParametersWrapper([In][MarshalAs(UnmanagedType.Interface)] CustomShapeDonutParameters_intf.ICustomShapeDonutParametersImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCustomShapeInfoWrapper([In][MarshalAs(UnmanagedType.Interface)] CustomShapeInfo_intf.ICustomShapeInfoImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCustomShapeRectParametersWrapper([In][MarshalAs(UnmanagedType.Interface)] CustomShapeRectParameters_intf.ICustomShapeRectParametersImplementation argImpl);
		/// <summary>
		/// Slots 226 to 234 take accordion-related types from six namespaces, with two
		/// SmartUnionObject_intf methods at slots 231 and 232 in between.
		/// AccordionTunableObject_intf comes later, at slots 241 and 242, after the table methods.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAbstractTunableSegmentListWrapper([In][MarshalAs(UnmanagedType.Interface)] AbstractAccordionObject_intf.IAbstractTunableSegmentListImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAccordionObjectWrapper([In][MarshalAs(UnmanagedType.Interface)] AccordionObject_intf.IAccordionObjectImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAccordionNetSignalCalculatorWrapper([In][MarshalAs(UnmanagedType.Interface)] AccordionObject_intf.IAccordionNetSignalCalculatorImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAccordionObjectDiffPairWrapper([In][MarshalAs(UnmanagedType.Interface)] AccordionObjectDiffPair_intf.IAccordionObjectDiffPairImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateFakeAccordionWrapper([In][MarshalAs(UnmanagedType.Interface)] FakeAccordion_intf.IFakeAccordionImplementation argImpl);
		/// <summary>
		/// Slots 231 and 232 take SmartUnionObject_intf types, the plain smart union object and
		/// then the moveable one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSmartUnionObjectWrapper([In][MarshalAs(UnmanagedType.Interface)] SmartUnionObject_intf.ISmartUnionObjectImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMoveableSmartUnionObjectWrapper([In][MarshalAs(UnmanagedType.Interface)] SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTunableDiffSegmentListWrapper([In][MarshalAs(UnmanagedType.Interface)] AccordionTunableObjectDiffPair_intf.ITunableDiffSegmentListImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTunableDiffTrackSegmentWrapper([In][MarshalAs(UnmanagedType.Interface)] AccordionTunableObjectDiffPair_intf.ITunableDiffTrackSegmentImplementation argImpl);
		/// <summary>
		/// Slots 235 to 237 take SmartUnionCustomTableObject_intf types in the order columns,
		/// column, table object. The drill table methods at 238 to 240 run table, columns, column,
		/// and the layer stack table methods at 243 to 245 run table, column, columns. Each order
		/// is fixed by the layout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSmartUnionCustomTableColumnsWrapper([In][MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSmartUnionCustomTableColumnWrapper([In][MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSmartUnionCustomTableObjectWrapper([In][MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableObjectImplementation argImpl);
		/// <summary>
		/// Slots 238 to 240 take DrillTableObject_intf types. DrillManager_intf at slots 375 to 378
		/// is a different namespace.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDrillTableWrapper([In][MarshalAs(UnmanagedType.Interface)] DrillTableObject_intf.IDrillTableImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDrillTableColumnsWrapper([In][MarshalAs(UnmanagedType.Interface)] DrillTableObject_intf.IDrillTableColumnsImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDrillTableColumnWrapper([In][MarshalAs(UnmanagedType.Interface)] DrillTableObject_intf.IDrillTableColumnImplementation argImpl);
		/// <summary>
		/// Slots 241 and 242 take AccordionTunableObject_intf types, the track segment first and
		/// then the segment list. The diff-pair versions are at slots 233 and 234.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTunableTrackSegmentWrapper([In][MarshalAs(UnmanagedType.Interface)] AccordionTunableObject_intf.ITunableTrackSegmentImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTunableSegmentListWrapper([In][MarshalAs(UnmanagedType.Interface)] AccordionTunableObject_intf.ITunableSegmentListImplementation argImpl);
		/// <summary>
		/// Slots 243 to 245 take LayerStackTableObject_intf types. Note the column-before-columns
		/// order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerStackTableWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerStackTableObject_intf.ILayerStackTableImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerStackTableColumnWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerStackTableObject_intf.ILayerStackTableColumnImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerStackTableColumnsWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerStackTableObject_intf.ILayerStackTableColumnsImplementation argImpl);
		/// <summary>
		/// Slots 246 to 249 take the four ReuseBlock_intf types: block, manager, union mapper and
		/// snippet.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateReuseBlockWrapper([In][MarshalAs(UnmanagedType.Interface)] ReuseBlock_intf.IReuseBlockImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateReuseBlockManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] ReuseBlock_intf.IReuseBlockManagerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateReuseBlockUnionMapperWrapper([In][MarshalAs(UnmanagedType.Interface)] ReuseBlock_intf.IReuseBlockUnionMapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateReuseBlockSnippetWrapper([In][MarshalAs(UnmanagedType.Interface)] ReuseBlock_intf.IReuseBlockSnippetImplementation argImpl);
		/// <summary>
		/// Slots 250 to 256 each take a type from a single-method namespace, from multiline text
		/// through via stitching flood options. The ViaShielding and ViaStitching objects and their
		/// _Options namespaces are separate.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMultilineTextWrapper([In][MarshalAs(UnmanagedType.Interface)] MultilineTextObject_intf.IMultilineTextImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateOLEMetaDataObjectWrapper([In][MarshalAs(UnmanagedType.Interface)] MetaDataSmartUnion_intf.IOLEMetaDataObjectImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaShieldingSUWrapper([In][MarshalAs(UnmanagedType.Interface)] ViaShielding_intf.IViaShieldingSUImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaStitchingSUWrapper([In][MarshalAs(UnmanagedType.Interface)] ViaStitching_intf.IViaStitchingSUImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRectangleToolWrapper([In][MarshalAs(UnmanagedType.Interface)] RectangleToolObject_intf.IRectangleToolImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaShieldingOptionsWrapper([In][MarshalAs(UnmanagedType.Interface)] ViaShielding_Options_intf.IViaShieldingOptionsImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaStitchFloodOptionsWrapper([In][MarshalAs(UnmanagedType.Interface)] ViaStitching_Options_intf.IViaStitchFloodOptionsImplementation argImpl);
		/// <summary>
		/// Slots 257 through 328, 72 methods, take argument types from namespaces prefixed Rule_.
		/// The one exception is ClearanceRuleWrapper_intf at slot 268. Method stems in this run end
		/// in Constraint, Rule or nothing at all, so the namespace is the surer guide to the
		/// argument type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateShortCircuitConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_ShortCircuit_intf.IShortCircuitConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinWidthConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxMinWidth_intf.IMaxMinWidthConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateComponentClearanceConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_ComponentClearance_intf.IComponentClearanceConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMatchedNetLengthsConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MatchedNetLengths_intf.IMatchedNetLengthsConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingTopologyRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_RoutingTopology_intf.IRoutingTopologyRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingViaStyleRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_RoutingViaStyle_intf.IRoutingViaStyleRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePowerPlaneConnectStyleRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_PowerPlaneConnectStyle_intf.IPowerPlaneConnectStyleRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePowerPlaneClearanceRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_PowerPlaneClearance_intf.IPowerPlaneClearanceRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePasteMaskExpansionRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_PasteMaskExpansion_intf.IPasteMaskExpansionRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSolderMaskExpansionRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SolderMaskExpansion_intf.ISolderMaskExpansionRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePolygonConnectStyleRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_PolygonConnectStyle_intf.IPolygonConnectStyleRuleImplementation argImpl);
		/// <summary>
		/// Slot 268. The argument type's stem already ends in Wrapper, so the method name carries
		/// Wrapper twice. It is a different method from CreateClearanceConstraintWrapper at slot
		/// 321, which takes a Rule_Clearance_intf type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateClearanceRuleWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] ClearanceRuleWrapper_intf.IClearanceRuleWrapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateFanoutControlRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_FanoutControl_intf.IFanoutControlRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinLengthConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxMinLength_intf.IMaxMinLengthConstraintImplementation argImpl);
		/// <summary>
		/// Slots 271 and 272 both take Rule_Confinement_intf types, the region first and then the
		/// constraint.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateConfinementRegionWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_Confinement_intf.IConfinementRegionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateConfinementConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_Confinement_intf.IConfinementConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBrokenNetRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_BrokenNet_intf.IBrokenNetRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateComponentRotationsRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_ComponentRotations_intf.IComponentRotationsRuleImplementation argImpl);
		/// <summary>
		/// Slot 275 takes the rising-edge flight-time rule type. The falling-edge counterpart, from
		/// a separate namespace, is at slot 311, far from this one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRuleFlightTime_RisingEdgeWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_FlightTimeRisingEdge_intf.IRuleFlightTime_RisingEdgeImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinHoleSizeConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxMinHoleSize_intf.IMaxMinHoleSizeConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRuleMaxSignalBaseValueWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxSignalBaseValue_intf.IRuleMaxSignalBaseValueImplementation argImpl);
		/// <summary>
		/// Slot 278. Its stem has no Rule prefix or suffix, while the matching undershoot-rise
		/// method at slot 306 has none either. The max overshoot methods at slots 302 and 322
		/// follow the same form.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxUndershootFallWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxUndershootFall_intf.IMaxUndershootFallImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinimumSolderMaskSliverRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MinimumSolderMaskSliver_intf.IMinimumSolderMaskSliverRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateNetsToIgnoreRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_NetsToIgnore_intf.INetsToIgnoreRuleImplementation argImpl);
		/// <summary>
		/// Slot 281 takes a Rule_AcuteAngle_intf type. The similarly named violation method is at
		/// slot 150.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAcuteAngleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_AcuteAngle_intf.IAcuteAngleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBackDrillingRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_BackDrilling_intf.IBackDrillingRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePermittedLayersRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_PermittedLayers_intf.IPermittedLayersRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingPriorityRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_RoutingPriority_intf.IRoutingPriorityRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSMDToCornerConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SMDToCorner_intf.ISMDToCornerConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateHoleToHoleClearanceConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_HoleToHoleClearance_intf.IHoleToHoleClearanceConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMinimumAnnularRingWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MinimumAnnularRing_intf.IMinimumAnnularRingImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSilkToSolderMaskClearanceRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SilkToSolderMaskClearance_intf.ISilkToSolderMaskClearanceRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSMDNeckDownConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SMDNeckDown_intf.ISMDNeckDownConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSMDToPlaneConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SMDToPlane_intf.ISMDToPlaneConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCreepageRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_Creepage_intf.ICreepageRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxMinHeightConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxMinHeight_intf.IMaxMinHeightConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateParallelSegmentConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_ParallelSegment_intf.IParallelSegmentConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingNeckDownRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_RoutingNeckDown_intf.IRoutingNeckDownRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSilkToSilkClearanceRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SilkToSilkClearance_intf.ISilkToSilkClearanceRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaximumViaCountRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaximumViaCount_intf.IMaximumViaCountRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSMDPADEntryConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SMDPADEntry_intf.ISMDPADEntryConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViasUnderSMDConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_ViasUnderSMD_intf.IViasUnderSMDConstraintImplementation argImpl);
		/// <summary>
		/// Slot 299 takes the wirebond rule type. The wirebond object, template and loop types are
		/// at slots 331 to 333, and the wirebond violations are at slots 111, 146 and 147.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateWirebondRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_Wirebond_intf.IWirebondRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateZAxisClearanceRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_ZAxisClearance_intf.IZAxisClearanceRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRuleMaxMinImpedanceWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxMinImpedance_intf.IRuleMaxMinImpedanceImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxOvershootFallWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxOvershootFall_intf.IMaxOvershootFallImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRuleMaxSlopeFallingEdgeWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxSlopeFallingEdge_intf.IRuleMaxSlopeFallingEdgeImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxUndershootRiseWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxUndershootRise_intf.IMaxUndershootRiseImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRuleMinSignalTopValueWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MinSignalTopValue_intf.IRuleMinSignalTopValueImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDaisyChainStubLengthConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_DaisyChainStubLength_intf.IDaisyChainStubLengthConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingCornerStyleRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_RoutingCornerStyle_intf.IRoutingCornerStyleRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSignalStimulusWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SignalStimulus_intf.ISignalStimulusImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRuleSupplyNetsWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SupplyNets_intf.IRuleSupplyNetsImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateUnConnectedPinRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_UnconnectedPin_intf.IUnConnectedPinRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRuleFlightTime_FallingEdgeWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_FlightTimeFallingEdge_intf.IRuleFlightTime_FallingEdgeImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerPairsRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_LayerPairs_intf.ILayerPairsRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaxOvershootRiseWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxOvershootRise_intf.IMaxOvershootRiseImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRuleMaxSlopeRisingEdgeWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_MaxSlopeRisingEdge_intf.IRuleMaxSlopeRisingEdgeImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCheckNetAntennaeRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_NetAntennae_intf.ICheckNetAntennaeRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateReturnPathRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_ReturnPath_intf.IReturnPathRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRoutingLayersRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_RoutingLayers_intf.IRoutingLayersRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSilkToBoardRegionClearanceRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_SilkToBoardRegionClearance_intf.ISilkToBoardRegionClearanceRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateModifiedPolygonRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_UnpouredPolygon_intf.IModifiedPolygonRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDifferentialPairsRoutingRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_DifferentialPairs_intf.IDifferentialPairsRoutingRuleImplementation argImpl);
		/// <summary>
		/// Slots 321 to 324 take four clearance constraint types from four Rule_ namespaces. The
		/// clearance-matrix constraint at slot 324 is separate from the
		/// ClearanceMatrixInfrastructure_intf types at slots 329 and 330.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateClearanceConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_Clearance_intf.IClearanceConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardOutlineClearanceConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_BoardOutlineClearance_intf.IBoardOutlineClearanceConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateClearanceGapByLayerConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateClearanceMatrixConstraintWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_ClearanceMatrix_intf.IClearanceMatrixConstraintImplementation argImpl);
		/// <summary>
		/// Slots 325 to 328 take test point rule types: usage and assembly usage from
		/// Rule_TestPointUsage_intf, then style and assembly style from Rule_TestpointStyle_intf.
		/// The two namespaces differ in the case of the P, and C# namespace names are
		/// case-sensitive, so each must be written exactly as shown.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTestPointUsageWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_TestPointUsage_intf.ITestPointUsageImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAssyTestPointUsageWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_TestPointUsage_intf.IAssyTestPointUsageImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTestPointStyleRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_TestpointStyle_intf.ITestPointStyleRuleImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAssyTestPointStyleRuleWrapper([In][MarshalAs(UnmanagedType.Interface)] Rule_TestpointStyle_intf.IAssyTestPointStyleRuleImplementation argImpl);
		/// <summary>
		/// Slots 329 and 330 take ClearanceMatrixInfrastructure_intf types, the plain
		/// infrastructure and then the same-clearance variant.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateClearanceMatrixInfrastructureWrapper([In][MarshalAs(UnmanagedType.Interface)] ClearanceMatrixInfrastructure_intf.IClearanceMatrixInfrastructureImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSameClearanceMatrixInfrastructureWrapper([In][MarshalAs(UnmanagedType.Interface)] ClearanceMatrixInfrastructure_intf.ISameClearanceMatrixInfrastructureImplementation argImpl);
		/// <summary>
		/// Slots 331 to 333 take wirebond object, template and JEDEC loop types, each from a
		/// namespace of its own.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateWirebondWrapper([In][MarshalAs(UnmanagedType.Interface)] WirebondObj_intf.IWirebondImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateWirebondTemplateWrapper([In][MarshalAs(UnmanagedType.Interface)] WirebondTemplate_intf.IWirebondTemplateImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateWireLoopJedecWrapper([In][MarshalAs(UnmanagedType.Interface)] WireLoopJedec_intf.IWireLoopJedecImplementation argImpl);
		/// <summary>
		/// Slots 334 through 347 take container types. Each tree, bucket-list and quad-tree
		/// container method is followed directly by the method for its iterator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBucketListContainerWrapper([In][MarshalAs(UnmanagedType.Interface)] BucketListContainer_intf.IBucketListContainerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBucketListContainerIteratorWrapper([In][MarshalAs(UnmanagedType.Interface)] BucketListContainer_intf.IBucketListContainerIteratorImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateFTreeContainerWrapper([In][MarshalAs(UnmanagedType.Interface)] FTreeContainer_intf.IFTreeContainerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateFTreeContainerIteratorWrapper([In][MarshalAs(UnmanagedType.Interface)] FTreeContainer_intf.IFTreeContainerIteratorImplementation argImpl);
		/// <summary>
		/// Slots 338 to 340 take ListContainer_intf types: the list, its iterator and the sorted
		/// list. A fourth ListContainer_intf method, for the list-hash container, is the very last
		/// method at slot 419, apart from these.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateListContainerWrapper([In][MarshalAs(UnmanagedType.Interface)] ListContainer_intf.IListContainerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateListContainerIteratorWrapper([In][MarshalAs(UnmanagedType.Interface)] ListContainer_intf.IListContainerIteratorImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSortedListContainerWrapper([In][MarshalAs(UnmanagedType.Interface)] ListContainer_intf.ISortedListContainerImplementation argImpl);
		/// <summary>
		/// Slots 341 and 342 take types from the two-part path
		/// PCBDMSupport.SafeContainerWrapper_intf. Both type stems end in Wrapper, so both method
		/// names repeat it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePCBDMContainerIteratorWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] PCBDMSupport.SafeContainerWrapper_intf.IPCBDMContainerIteratorWrapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePCBDMSafeContainerWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] PCBDMSupport.SafeContainerWrapper_intf.IPCBDMSafeContainerWrapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateStringListContainerWrapper([In][MarshalAs(UnmanagedType.Interface)] StringListContainer_intf.IStringListContainerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateQuadTreeContainerWrapper([In][MarshalAs(UnmanagedType.Interface)] QuadTreeContainer_intf.IQuadTreeContainerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateQuadTreeContainerIteratorWrapper([In][MarshalAs(UnmanagedType.Interface)] QuadTreeContainer_intf.IQuadTreeContainerIteratorImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSTreeContainerWrapper([In][MarshalAs(UnmanagedType.Interface)] STreeContainer_intf.ISTreeContainerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSTreeContainerIteratorWrapper([In][MarshalAs(UnmanagedType.Interface)] STreeContainer_intf.ISTreeContainerIteratorImplementation argImpl);
		/// <summary>
		/// Slot 348 takes an ObjectClassHash_intf type, although the method stem is StringHashMap.
		/// Use the namespace to find the type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateStringHashMapWrapper([In][MarshalAs(UnmanagedType.Interface)] ObjectClassHash_intf.IStringHashMapImplementation argImpl);
		/// <summary>
		/// Slots 349 to 354 take the six LayerHashWrapper_intf types. Every one of their stems ends
		/// in Wrapper, so each method name ends in WrapperWrapper.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCustomLayerHashWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ICustomLayerHashWrapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerToCoordWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToCoordWrapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerToBooleanWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerToGPCPolygonWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerToLayerWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToLayerWrapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerToObjectWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToObjectWrapperImplementation argImpl);
		/// <summary>
		/// Slots 355 to 360 take manager-style types from six namespaces. UnionManager_intf at slot
		/// 356 is written without the PCB. prefix that the union-names method at slot 417 uses.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePinPairsManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] PinPairsManager_intf.IPinPairsManagerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateTrivialUnionManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] UnionManager_intf.ITrivialUnionManagerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAdditionalBoardRoutingInformationWrapper([In][MarshalAs(UnmanagedType.Interface)] AdditionalBoardRoutingInformation_intf.IAdditionalBoardRoutingInformationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSmartUnionManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] SmartUnionManager_intf.ISmartUnionManagerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSimulationManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] PCBSimulation_intf.ISimulationManagerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardRegionsManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] BoardRegionsManager_intf.IBoardRegionsManagerImplementation argImpl);
		/// <summary>
		/// Slots 361 to 363 take TSelectedObjectsClass_intf selection filter types. A fourth method
		/// for this namespace sits at slot 365, after the HighlightManager_intf method at slot 364.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePcbDocumentSelectionFilterWrapper([In][MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.IPcbDocumentSelectionFilterImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePcbDocument3DSelectionFilterWrapper([In][MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.IPcbDocument3DSelectionFilterImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePcbLibrarySelectionFilterWrapper([In][MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.IPcbLibrarySelectionFilterImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateGroupHighlightManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSelectedObjectsWrapper([In][MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViewManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] ViewManager_intf.IViewManagerImplementation argImpl);
		/// <summary>
		/// Slots 367 to 369 take SpecialSpatialWarehouse_intf types. The methods at slots 368 and
		/// 369 differ in name only by a second Wrapper: slot 368 takes the SafeWrapper
		/// implementation and slot 369 takes the Safe implementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSpecialSpatialWarehouseWrapper([In][MarshalAs(UnmanagedType.Interface)] SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSpecialSpatialWarehouseSafeWrapperWrapper([In][MarshalAs(UnmanagedType.Interface)] SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeWrapperImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSpecialSpatialWarehouseSafeWrapper([In][MarshalAs(UnmanagedType.Interface)] SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeImplementation argImpl);
		/// <summary>
		/// Slots 370 to 372 take PositiveSolderMask_intf types: mask region, proxy and manager.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMaskRegionWrapper([In][MarshalAs(UnmanagedType.Interface)] PositiveSolderMask_intf.IMaskRegionImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePositiveMaskProxyWrapper([In][MarshalAs(UnmanagedType.Interface)] PositiveSolderMask_intf.IPositiveMaskProxyImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePositiveMaskManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] PositiveSolderMask_intf.IPositiveMaskManagerImplementation argImpl);
		/// <summary>
		/// Slots 373 and 374 take SelectionHistory_intf and SelectionMemory_intf types, one method
		/// per namespace.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSelectionHistoryWrapper([In][MarshalAs(UnmanagedType.Interface)] SelectionHistory_intf.ISelectionHistoryImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateSelectionMemoryManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] SelectionMemory_intf.ISelectionMemoryManagerImplementation argImpl);
		/// <summary>
		/// Slots 375 to 378 take the four DrillManager_intf types: hole hash, hole size classifier,
		/// hole size filter and the manager itself.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateHoleHashWrapper([In][MarshalAs(UnmanagedType.Interface)] DrillManager_intf.IHoleHashImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateHoleSizeClassifierWrapper([In][MarshalAs(UnmanagedType.Interface)] DrillManager_intf.IHoleSizeClassifierImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateHoleSizeFilterWrapper([In][MarshalAs(UnmanagedType.Interface)] DrillManager_intf.IHoleSizeFilterImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDrillManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] DrillManager_intf.IDrillManagerImplementation argImpl);
		/// <summary>
		/// Slot 379 takes a type from the dotted path PrintedElectronics.Classes_intf. Slots 380 to
		/// 384 follow with the plane manager, the variant data, two expression script types and the
		/// impedance evaluator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePrintedElectronicsPrimitivesWrapper([In][MarshalAs(UnmanagedType.Interface)] PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePlaneManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] PlaneManager_intf.IPlaneManagerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateVariantDataWrapper([In][MarshalAs(UnmanagedType.Interface)] ProjectVariants_intf.IVariantDataImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePCBExpressionEvaluatorWrapper([In][MarshalAs(UnmanagedType.Interface)] ExpressionScriptVariables_intf.IPCBExpressionEvaluatorImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePCBExpressionEngineWrapper([In][MarshalAs(UnmanagedType.Interface)] ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateImpedanceEvaluatorWrapper([In][MarshalAs(UnmanagedType.Interface)] ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation argImpl);
		/// <summary>
		/// Slots 385 and 386 take PcbCustomRelief_intf types, the per-item relief info and then the
		/// layer-keyed version.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCustomReliefInfoWrapper([In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ICustomReliefInfoImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLayerToCustomReliefInfoWrapper([In][MarshalAs(UnmanagedType.Interface)] PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation argImpl);
		/// <summary>
		/// Slots 387 to 390 take the four ConnectivityGraph_intf types: link, graph, path finder
		/// and vertex.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateLinkWrapper([In][MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.ILinkImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateConnectivityGraphWrapper([In][MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.IConnectivityGraphImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateFindPathWrapper([In][MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.IFindPathImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateVertWrapper([In][MarshalAs(UnmanagedType.Interface)] ConnectivityGraph_intf.IVertImplementation argImpl);
		/// <summary>
		/// Slots 391 to 395 each take a type from a single-method namespace, from axis through
		/// expression manager.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateAxisWrapper([In][MarshalAs(UnmanagedType.Interface)] AxisObj_intf.IAxisImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDiePadBondInfoWrapper([In][MarshalAs(UnmanagedType.Interface)] DiePadBondInfo_intf.IDiePadBondInfoImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCursorSnapOptionsWrapper([In][MarshalAs(UnmanagedType.Interface)] CursorSnapOptions_intf.ICursorSnapOptionsImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateElectricalCalculationWrapper([In][MarshalAs(UnmanagedType.Interface)] ElectricalCalculation_intf.IElectricalCalculationImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateExpressionManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] ExpressionManagerObj_intf.IExpressionManagerImplementation argImpl);
		/// <summary>
		/// Slots 396 and 397 take BoardLayerSets_intf types, the set first and then its manager.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardLayerSetWrapper([In][MarshalAs(UnmanagedType.Interface)] BoardLayerSets_intf.IBoardLayerSetImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateBoardLayerSetManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] BoardLayerSets_intf.IBoardLayerSetManagerImplementation argImpl);
		/// <summary>
		/// Slot 398 takes a type from the dotted path ViaTypeSupport.ViaManager_intf.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViaManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] ViaTypeSupport.ViaManager_intf.IViaManagerImplementation argImpl);
		/// <summary>
		/// Slots 399 to 401 take GridManager_intf types. The placement-guide iterator is one of
		/// them, even though the placement-guide types come from GridsNGuides_intf.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateGridManagerWrapper([In][MarshalAs(UnmanagedType.Interface)] GridManager_intf.IGridManagerImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateGridManagerPcbLibWrapper([In][MarshalAs(UnmanagedType.Interface)] GridManager_intf.IGridManagerPcbLibImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePlacementGuides_IteratorWrapper([In][MarshalAs(UnmanagedType.Interface)] GridManager_intf.IPlacementGuides_IteratorImplementation argImpl);
		/// <summary>
		/// Slots 402 through 413 are the twelve GridsNGuides_intf methods. Guide, grid, cartesian,
		/// board-grid proxy, polar, MCAD and guide-shape types each have their own implementation
		/// interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePlacementGuideWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePlacementGridWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGridImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateCartesianGridWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.ICartesianGridImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateDefaultBoardGridProxyWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IDefaultBoardGridProxyImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePolarGridWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPolarGridImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMCADCartesianGridWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IMCADCartesianGridImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateMCADPolarGridWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IMCADPolarGridImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRealPlacementGuideWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IRealPlacementGuideImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePlacementGuideLineWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideLineImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePlacementGuideGPCPolyWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideGPCPolyImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePlacementGuideSnapPointWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideSnapPointImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreatePlacementGuideArcWrapper([In][MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IPlacementGuideArcImplementation argImpl);
		/// <summary>
		/// Slots 414 to 416 take the route-guide data type and the two ViolationReport_intf types,
		/// the getter and the report.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateRouteGuideDataWrapper([In][MarshalAs(UnmanagedType.Interface)] AutoRouteGuide_intf.IRouteGuideDataImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViolationGetterWrapper([In][MarshalAs(UnmanagedType.Interface)] ViolationReport_intf.IViolationGetterImplementation argImpl);
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateViolationReportWrapper([In][MarshalAs(UnmanagedType.Interface)] ViolationReport_intf.IViolationReportImplementation argImpl);
		/// <summary>
		/// Slot 417 takes a type from PCB.UnionManager_intf, written with a PCB. prefix.
		/// UnionManager_intf at slot 356 is written without that prefix.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateUnionNamesWrapper([In][MarshalAs(UnmanagedType.Interface)] PCB.UnionManager_intf.IUnionNamesImplementation argImpl);
		/// <summary>
		/// Slot 418 takes a ThickDiffPairTrackObj_intf type, the only method for that namespace.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateThickDiffPairTrackWrapper([In][MarshalAs(UnmanagedType.Interface)] ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation argImpl);
		/// <summary>
		/// Slot 419, the last method. Its argument comes from ListContainer_intf, like slots 338 to
		/// 340. Moving it up beside those methods would shift every slot in between, so new methods
		/// belong after it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Object CreateListHashContainerWrapper([In][MarshalAs(UnmanagedType.Interface)] ListContainer_intf.IListHashContainerImplementation argImpl);
	}
}
