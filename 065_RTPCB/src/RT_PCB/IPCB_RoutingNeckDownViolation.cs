/*
 * Declares the COM interface that managed code uses to reach a routing neck-down violation object
 * in unmanaged code. It covers the object's primitive state: board, layer, many getter/setter flag
 * pairs, owner links, geometry and edit calls. It then covers the violation data: rule, two
 * primitives, descriptions, waiver info and a list of involved primitives. It ends with the
 * neck-down bound polygon and length. The interface is IUnknown-based, so the runtime calls each
 * method by its slot position, and declaration order is what binds each member to the native
 * object.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB;

/// <summary>
/// Because this is IUnknown-based and not IDispatch, no call is resolved by name. Each member maps
/// to a vtable offset after the three IUnknown slots, so adding, removing or moving any member here
/// shifts every later slot onto the wrong native method.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B73F38FE-56FF-4FE4-BF24-46F45F12A607")]
public interface IPCB_RoutingNeckDownViolation : IPCB_Violation, IPCB_Primitive
{
	/// <summary>
	/// Object results marshaled as Interface arrive as COM interface pointers wrapped by the
	/// runtime. A null pointer comes back as null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Board GetState_Board();

	TObjectId GetState_ObjectID();

	TV6_Layer GetState_Layer();

	/// <summary>
	/// I1 marshals the bool as one byte instead of the four-byte interop default. Each getter
	/// result and setter argument below uses the same width so that native and managed sides agree.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Selected();

	void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsPreRoute();

	void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);

	/// <summary>
	/// Unlike the other flags, this pair takes an index. The index is passed straight through with
	/// no managed-side check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InSelectionMemory(int argIndex);

	void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PadCacheRobotFlag();

	void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Enabled();

	void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Enabled_Direct();

	void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Enabled_vNet();

	void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Enabled_vPolygon();

	void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Enabled_vComponent();

	void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Enabled_vCoordinate();

	void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Enabled_vDimension();

	void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Used();

	void SetState_Used([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DRCError();

	void SetState_DRCError([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_MiscFlag1();

	void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_MiscFlag2();

	void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_MiscFlag3();

	void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_EnableDraw();

	void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Moveable();

	void SetState_Moveable([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_UserRouted();

	void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_TearDrop();

	void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsTenting();

	void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsTenting_Top();

	void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsTenting_Bottom();

	void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsTestPoint_Top();

	void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsTestPoint_Bottom();

	void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsAssyTestPoint_Top();

	void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsAssyTestPoint_Bottom();

	void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsKeepout();

	void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AllowGlobalEdit();

	void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_PolygonOutline();

	void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InBoard();

	void SetState_InBoard([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InPolygon();

	void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InComponent();

	void SetState_InComponent([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InNet();

	void SetState_InNet([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InCoordinate();

	void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InDimension();

	void SetState_InDimension([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DrawAsPreview();

	void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// This flag has a getter only, so through this interface it can be read but not set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsElectricalPrim();

	/// <summary>
	/// The setters for board and layer come here, long after their getters. Their position fixes
	/// their slots, so they must stay in this spot and not be grouped with the getters.
	/// </summary>
	void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

	void SetState_Layer(TV6_Layer argLayer);

	/// <summary>
	/// Strings returned from methods of a COM interface are marshaled as BSTRs by default. The
	/// runtime copies each one into a managed string and frees the native copy.
	/// </summary>
	string GetState_ObjectIDString();

	string GetState_Identifier();

	string GetState_DescriptorString();

	string GetState_DetailString();

	string GetState_UniqueId();

	string GetState_Handle();

	/// <summary>
	/// With [In] the string is copied to native code only, and nothing is copied back after the
	/// call.
	/// </summary>
	void SetState_UniqueID([In] string argValue);

	ushort GetState_Index();

	void SetState_Index(ushort argIndex);

	int GetState_UnionIndex();

	void SetState_UnionIndex(int argValue);

	/// <summary>
	/// The plane-connect, relief, mask-expansion and clearance values have getters only here. Use
	/// as they stand.
	/// </summary>
	TPlaneConnectStyle GetState_PowerPlaneConnectStyle();

	int GetState_ReliefConductorWidth();

	int GetState_ReliefEntries();

	int GetState_ReliefAirGap();

	int GetState_PasteMaskExpansion();

	int GetState_SolderMaskExpansion();

	int GetState_PowerPlaneClearance();

	int GetState_PowerPlaneReliefExpansion();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Net GetState_Net();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Component GetState_Component();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Polygon GetState_Polygon();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Coordinate GetState_Coordinate();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Dimension GetState_Dimension();

	TViewableObjectID GetState_ViewableObjectID();

	void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);

	void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);

	void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);

	void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);

	void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);

	/// <summary>
	/// The address comes back as a plain IntPtr, so the runtime neither wraps it nor counts
	/// references on it.
	/// </summary>
	IntPtr I_ObjectAddress();

	Basic.TCoordRect BoundingRectangle();

	Basic.TCoordRect BoundingRectangleForSelection();

	Basic.TCoordRect BoundingRectangleForPainting();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsHidden();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsFreePrimitive();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsSaveable(TAdvPCBFileFormatVersion argVer);

	void MoveByXY(int argX,
			int argY);

	void MoveToXY(int argX,
			int argY);

	void RotateBy(double argngle);

	void FlipXY(int argxis,
			TMirrorOperation argMirrOp);

	void Mirror(int argxis,
			TMirrorOperation argMirrOp);

	void SwapLayerPairs();

	void GraphicallyInvalidate();

	void BeginModify();

	void EndModify();

	void CancelModify();

	/// <summary>
	/// A StringBuilder marshaled as LPWStr gives the callee a writable wide-character buffer sized
	/// by the builder's capacity, and the text is copied back on return. Set that capacity before
	/// the call, because the native side can fill only that much.
	/// </summary>
	void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

	int RequiredParamterSpace();

	void SetState_V7Layer(Basic.TV7_Layer argL);

	Basic.TV7_Layer GetState_V7Layer();

	Basic.TCoordRect BoundingRectangleChildren();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Primitive Replicate();

	/// <summary>
	/// All eight arguments go across in this fixed order and with these exact types. Nothing checks
	/// them against the native signature, so a changed type or order silently scrambles the values.
	/// </summary>
	void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable,
			uint argColor,
			float argOpacity,
			int argz,
			int argHeight,
			float argsx,
			float argsy,
			float argSZ);

	/// <summary>
	/// From here on the members describe the violation: its name, the rule, and the two primitives
	/// it links, each returned as an IPCB_Primitive.
	/// </summary>
	string GetState_Name();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Primitive GetState_Rule();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Primitive GetState_Primitive1();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Primitive GetState_Primitive2();

	string GetState_Description();

	/// <summary>
	/// The sub-polygon index members come as two getters followed by two setters, not interleaved.
	/// As everywhere here, that order fixes their slots.
	/// </summary>
	int GetSubPolyIndex1();

	int GetSubPolyIndex2();

	void SetSubPolyIndex1(int argValue);

	void SetSubPolyIndex2(int argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsRedundant();

	string GetState_ShortDescriptorString();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsWaived();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_WaivedViolationInfo GetState_WaivedInfo();

	void SetState_WaivedInfo([In] [MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argValue);

	void SetState_Description([In] string argValue);

	/// <summary>
	/// The involved primitives are reached only through these four calls: add, count, fetch by
	/// index and clear. No managed collection object is handed out.
	/// </summary>
	void AddInvolvedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

	int InvolvedPrimitivesCount();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Primitive GetState_InvolvedPrimitiveItem(int argIndex);

	void InvolvedPrimitivesClear();

	/// <summary>
	/// These last four members are the neck-down specific state. The bound polygon is passed as an
	/// IPCB_GeometricPolygon and the neck-down length as a plain int.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_GeometricPolygon GetState_BoundPolygon();

	int GetState_NeckDownLength();

	void SetState_BoundPolygon([In] [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argValue);

	/// <summary>
	/// The [In] has no extra effect on an int, since value types are passed in by default.
	/// </summary>
	void SetState_NeckDownLength([In] int argValue);
}
