/*
 * Declares the COM interface for reading and changing interactive routing options held by a native
 * object. The options cover conflict mode, dragging, component pushing and rerouting, loop and
 * antenna removal, clearance display, width and via sizing, glossing, hugging, arcs and miters,
 * differential pairs and preferred clearance. Each option is a getter immediately followed by its
 * setter. Every call is bound by vtable slot in declaration order, with bools passed as single
 * bytes.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>
/// This interface has no base interface, so its first declared member takes the first slot after
/// IUnknown's three. Inserting a member anywhere above the end moves every later option onto the
/// wrong native method.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2131E587-7CA7-4E27-B01C-7C4D5CC9FFFE")]
public interface IPCB_RoutingOptionsPage
{
	/// <summary>
	/// This getter and setter take a route mode, so they read or write an enabled flag for the mode
	/// given. The current mode itself is held apart, through GetState_ConflictMode and
	/// SetState_ConflictMode.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ConflictModeEnabled(TAdvancedRouteMode argMode);

	void SetState_ConflictModeEnabled(TAdvancedRouteMode argMode, [MarshalAs(UnmanagedType.I1)] bool argValue);

	TAdvancedRouteMode GetState_ConflictMode();

	void SetState_ConflictMode(TAdvancedRouteMode argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_SmartDrag();

	void SetState_SmartDrag([MarshalAs(UnmanagedType.I1)] bool argValue);

	TAvoidObstacleMode GetState_DragAvoidObstacleMode();

	void SetState_DragAvoidObstacleMode(TAvoidObstacleMode argValue);

	/// <summary>
	/// The getter and setter names differ in casing (DragUnselected/DragUnSelected and
	/// Dragselected/DragSelected). Only slot position matters for these calls, so the names are
	/// kept as they are.
	/// </summary>
	TDragSelectUnselectMode GetState_DragUnselected();

	void SetState_DragUnSelected(TDragSelectUnselectMode argValue);

	TDragSelectUnselectMode GetState_Dragselected();

	void SetState_DragSelected(TDragSelectUnselectMode argValue);

	TVertexAction GetState_VertexAction();

	void SetState_VertexAction(TVertexAction argNewValue);

	TPushMode GetState_ComponentPushing();

	void SetState_ComponentPushing(TPushMode argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ComponentReroute();

	void SetState_ComponentReroute([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ComponentMoveRelevantRouting();

	void SetState_ComponentMoveRelevantRouting([MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The pins limit is a plain int, separate from the on/off flag above it.
	/// </summary>
	int GetState_ComponentMoveRelevantRoutingPinsLimit();

	void SetState_ComponentMoveRelevantRoutingPinsLimit(int argValue);

	TNetLineMode GetState_ComponentNetLineMode();

	void SetState_ComponentNetLineMode(TNetLineMode argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AutoTerminateRouting();

	void SetState_AutoTerminateRouting([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AutoRemoveLoops();

	void SetState_AutoRemoveLoops([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AutoRemoveViaLoops();

	void SetState_AutoRemoveViaLoops([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AutoRemoveAntennas();

	void SetState_AutoRemoveAntennas([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AllowViaPushing();

	void SetState_AllowViaPushing([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DisplayClearanceBounds();

	void SetState_DisplayClearanceBounds([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ReduceClearanceDisplayArea();

	void SetState_ReduceClearanceDisplayArea([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PickupWidthFromExistingRoutes();

	void SetState_PickupWidthFromExistingRoutes([MarshalAs(UnmanagedType.I1)] bool argValue);

	TRoutingWidthMode GetState_RoutingWidthMode();

	void SetState_RoutingWidthMode(TRoutingWidthMode argValue);

	/// <summary>
	/// Via sizing reuses the TRoutingWidthMode enum that track width uses, so both options take the
	/// same set of values.
	/// </summary>
	TRoutingWidthMode GetState_ViaSizeMode();

	void SetState_ViaSizeMode(TRoutingWidthMode argValue);

	TGlossEffort GetState_GlossEffort();

	void SetState_GlossEffort(TGlossEffort argNewValue);

	/// <summary>
	/// Neighbor glossing has its own getter and setter but shares the TGlossEffort enum with the
	/// main gloss effort.
	/// </summary>
	TGlossEffort GetState_NeighborGlossEffort();

	void SetState_NeighborGlossEffort(TGlossEffort argNewValue);

	THuggingStyle GetState_HuggingStyle();

	void SetState_HuggingStyle(THuggingStyle argValue);

	/// <summary>
	/// Arc and miter sizes cross as eight-byte doubles, while the widths and gap further down cross
	/// as ints.
	/// </summary>
	double GetState_MinimumArcSize();

	void SetState_MinimumArcSize(double argValue);

	double GetState_MiterSize();

	void SetState_MiterSize(double argValue);

	int GetState_PadEntryStability();

	void SetState_PadEntryStability(int argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DifferentialPairMode();

	void SetState_DifferentialPairMode([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DragWithMiters();

	void SetState_DragWithMiters([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DragMergeParallel();

	void SetState_DragMergeParallel([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DifferentialPairModeForVias();

	void SetState_DifferentialPairModeForVias([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AvoidPolygons();

	void SetState_AvoidPolygons([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AvoidRooms();

	void SetState_AvoidRooms([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PreservePath();

	void SetState_PreservePath([MarshalAs(UnmanagedType.I1)] bool argValue);

	int GetState_WidthToUse();

	void SetState_WidthToUse(int argValue);

	int GetState_DiffPairGapToUse();

	void SetState_DiffPairGapToUse(int argValue);

	/// <summary>
	/// The clearance ratio is a double. Whether it is applied, and whether vias are adjusted, are
	/// two separate byte-sized flags that follow it.
	/// </summary>
	double GetState_PreferredClearanceRatio();

	void SetState_PreferredClearanceRatio(double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PreferredClearanceApply();

	void SetState_PreferredClearanceApply([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PreferredClearanceAdjustVias();

	void SetState_PreferredClearanceAdjustVias([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ShowGaugeDuringDragging();

	void SetState_ShowGaugeDuringDragging([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DisableTraceCenteringWhenDragging();

	void SetState_DisableTraceCenteringWhenDragging([MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Auto-necking takes the last two slots. New options must be declared after it so that no
	/// earlier slot moves.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AutoNecking();

	void SetState_AutoNecking([MarshalAs(UnmanagedType.I1)] bool argValue);
}
