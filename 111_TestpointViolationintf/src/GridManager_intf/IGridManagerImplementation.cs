/*
 * Declares the COM-visible contract through which native and managed callers reach a grid manager
 * implementation. The contract covers adding, deleting and reprioritizing placement grids and
 * guides, snapping and stepping cursor coordinates through grids, converting between pixel and
 * coordinate sizes, and moving settings to and from a parameter list. Callers also use it to
 * exchange native and managed wrapper handles and to dispose of the implementation. Because the
 * interface is IUnknown-based, native callers bind to members by vtable position rather than by
 * name, so declaration order is part of the contract.
 */
namespace GridManager_intf
{
	using System;
	using System.Runtime.InteropServices;
	using Melnotro.Edp.Interfaces;
	using System.Runtime.CompilerServices;
	using System.Collections.Concurrent;
	using System.Linq;


	/// <summary>
	/// The fixed Guid is the interface identity that COM callers query for. Changing it, or
	/// inserting, removing or reordering members, shifts the vtable slots that already-built
	/// callers use.
	/// </summary>
	[ComVisible(true)]
	[Guid("d021a0da-5b55-5a26-8240-0abbb01d2c6a")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGridManagerImplementation : BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// Retrieves the native wrapper from the underlying implementation class.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();

		/// <summary>
		/// Sets the native wrapper on the underlying implementation class.
		/// </summary>
		/// <param name="argValue">The native wrapper to use.</param>
		void SetNativeWrapper(IntPtr argValue);

		/// <summary>
		/// Retrieves the managed wrapper from the underlying implementation class.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		/// <summary>
		/// Sets the managed wrapper on the underlying implementation class.
		/// </summary>
		/// <param name="argValue">The managed wrapper to use.</param>
		void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In]object argValue);

		/// <summary>
		/// Destroys the underlying implementation and, optionally, the native wrapper.
		/// </summary>
		/// <param name="argDestroyNativeWrapper">Indicates whether the native wrapper should also be destroyed.</param>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		/// <summary>
		/// Receives the board primitive as a COM interface pointer. The In attribute marshals the
		/// argument into the call only, so nothing is copied back to the caller.
		/// </summary>
		void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argBoardPrim);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.ICartesianGridImplementation AddCartesianGrid();

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPolarGridImplementation AddPolarGrid();

		/// <summary>
		/// Every bool in this interface is marshalled as I1, a single byte rather than the default
		/// four-byte Win32 BOOL. Native code must therefore declare these parameters and results as
		/// one-byte types.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideLineImplementation AddHorizontalGuide(int argY, [MarshalAs(UnmanagedType.I1)]bool argStaticGuide, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argSource);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideLineImplementation AddVerticalGuide(int argX, [MarshalAs(UnmanagedType.I1)]bool argStaticGuide, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argSource);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideLineImplementation AddPlus45DegreeGuide(int argX, int argY, [MarshalAs(UnmanagedType.I1)]bool argStaticGuide, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argSource);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideLineImplementation AddMinus45DegreeGuide(int argX, int argY, [MarshalAs(UnmanagedType.I1)]bool argStaticGuide, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argSource);

		/// <summary>
		/// Unlike AddAngularGuide, which takes the same centre and radius, this method returns
		/// void. The caller gets no guide object back and has no static flag to pass.
		/// </summary>
		void AddCircularGuide(int argCx, int argCy, int argRadius, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argSource);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideImplementation AddAngularGuide(int argCx, int argCy, int argRadius, double argStartAngle, double argEndAngle, [MarshalAs(UnmanagedType.I1)]bool argStaticGuide, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argSource);

		void AddGuide([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGuideImplementation argGuide);

		/// <summary>
		/// AddLinearGuide has two overloads: this one takes one point and a slope, and the next
		/// takes two points. Each overload occupies its own vtable slot, in the order in which it
		/// is declared.
		/// </summary>
		void AddLinearGuide(int argX, int argY, double argSlope);

		void AddLinearGuide(int argX1, int argY1, int argX2, int argY2);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideImplementation AddPolygonalGuide([MarshalAs(UnmanagedType.Interface), In]RT_PCB.IPCB_GeometricPolygon argOwnedPolygon);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGuideSnapPointImplementation AddSnapPoint(int argX, int argY, [MarshalAs(UnmanagedType.I1)]bool argStaticGuide, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argSource);

		/// <summary>
		/// AddGrid and AddGuide take an already-built grid or guide. The typed Add methods above
		/// return the object they produce instead.
		/// </summary>
		void AddGrid([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGridImplementation argGrid);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DeleteGrid([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGridImplementation argGrid);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DeleteGuide([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGuideImplementation argGuide);

		void DeleteAllGuides();

		void DeleteAllGrids();

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGridImplementation FindLowerPriorityCustomGrid([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGridImplementation argGrid);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGridImplementation FindHigherPriorityCustomGrid([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGridImplementation argGrid);

		/// <summary>
		/// Each Can method is paired with the Increment or Decrement call that follows it. Callers
		/// can query whether a priority move is allowed before making it, and each method returns a
		/// one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool CanIncrementGridPriority([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGridImplementation argGrid);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IncrementGridPriority([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGridImplementation argGrid);

		[return: MarshalAs(UnmanagedType.I1)]
		bool CanDecrementGridPriority([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGridImplementation argGrid);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DecrementGridPriority([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGridImplementation argGrid);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.ICartesianGridImplementation AddMCADCartesianGrid();

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPolarGridImplementation AddMCADPolarGrid();

		void DeleteAllMCADGrids();

		void Reset();

		void ClearDynamicGuides();

		void RemoveAssociatedGuide([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// The argument chooses whether default grids are included in the iteration, and the caller
		/// receives the iterator as an interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPlacementGuides_IteratorImplementation CreateGuidesIterator([MarshalAs(UnmanagedType.I1)]bool argIncludeDefaultGrids);

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasManualGuides();

		/// <summary>
		/// Cursor X, Y and the hot-spot kind are passed by reference, so the implementation can
		/// overwrite them in place. The hot-spot argument is typed as object and marshalled as an
		/// interface, so its concrete type is not checked at this boundary.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool RegridCursor(ref int argCursorX, ref int argCursorY, ref xPCBTypes.TCursorOnHotSpotKind argCursorOnHotSpotKind, [In]RT_PCB.TV7_LayerWrapper argCurrentLayer, [MarshalAs(UnmanagedType.Interface), In]RT_PCB.IPCB_LayerSet argSearchLayerSet, [MarshalAs(UnmanagedType.Interface), In]object argHotSpots, [MarshalAs(UnmanagedType.I1), In] bool argNeedObjectSnap, [MarshalAs(UnmanagedType.I1), In] bool argObjectSnapEnabled);

		/// <summary>
		/// Unlike RegridCursor, inputs and results are kept apart here. X and Y are only read, and
		/// the snapped position is written to the two out parameters.
		/// </summary>
		void SnapCoordinatesToGrid(out int argSnappedCursorX, out int argSnappedCursorY, [In]int argX, [In]int argY, [In]RT_PCB.TV7_LayerWrapper argCurrentLayer, [MarshalAs(UnmanagedType.Interface), In]RT_PCB.IPCB_LayerSet argSearchLayerSet);

		/// <summary>
		/// Export_ToParameters and Import_FromParameters both take the same list type, so settings
		/// written by one can be handed to the other.
		/// </summary>
		void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IPlacementGridImplementation FindApplicableGrid(int argX, int argY, [In]RT_PCB.TV7_LayerWrapper argCurrentLayer);

		/// <summary>
		/// GridUp, GridDown, GridLeft and GridRight share one shape. Each takes X and Y by
		/// reference, a current layer and a move count, and each returns a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GridUp(ref int argX, ref int argY, [In]RT_PCB.TV7_LayerWrapper argCurrentLayer, int argMoveCount);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GridDown(ref int argX, ref int argY, [In]RT_PCB.TV7_LayerWrapper argCurrentLayer, int argMoveCount);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GridLeft(ref int argX, ref int argY, [In]RT_PCB.TV7_LayerWrapper argCurrentLayer, int argMoveCount);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GridRight(ref int argX, ref int argY, [In]RT_PCB.TV7_LayerWrapper argCurrentLayer, int argMoveCount);

		/// <summary>
		/// The feature size here is a double in coordinate units, while the threshold is an int in
		/// pixels. PixelSizeToCoordSize and CoordSizeToPixelSize below convert between these two
		/// units using ints.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsBelowDisplayThreshold(double argFeatureSizeCoord, int argThresholdSizePixel);

		int PixelSizeToCoordSize(int argFeatureSizePixel);

		int CoordSizeToPixelSize(int argFeatureSizeCoord);

		void ResolveGridPriorities();

		/// <summary>
		/// BStr marshals the result as a COM BSTR, which the interop marshaller converts to and
		/// from a managed string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_FStatusLineStringDirect();

		[return: MarshalAs(UnmanagedType.Interface)]
		GridsNGuides_intf.IDefaultBoardGridProxyImplementation GetProperty_FDefaultBoardGridDirect();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_FComponentActionModeDirect();

		void SetProperty_FComponentActionModeDirect([MarshalAs(UnmanagedType.I1), In]bool argValue);

		int GetProperty_FStateIDDirect();

		/// <summary>
		/// Returns the board as an IPrimitiveImplementation, the same interface type that
		/// InitAfterCreation accepts.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation OwnerBoard();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridStepString();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GridIsApplicableAndVisible([MarshalAs(UnmanagedType.Interface), In]GridsNGuides_intf.IPlacementGridImplementation argGrid);

		/// <summary>
		/// Takes no argument and returns nothing, so the state ID it affects is only readable
		/// through GetProperty_FStateIDDirect.
		/// </summary>
		void NextStateID();

		/// <summary>
		/// BeginUpdate and EndUpdate are declared as a bracketing pair with no arguments or
		/// results, so any batching state they manage is kept inside the implementation.
		/// </summary>
		void BeginUpdate();

		void EndUpdate();
	}
}
