/*
 * Declares the managed view of a native COM interface for a board primitive, so .NET code can read
 * and change that object's state. Most members come in GetState_/SetState_ pairs over one-byte
 * booleans, ints, strings and other interface pointers. The rest take coordinates, angles, mirror
 * operations or file-format values, or return TCoordRect bounds. Every call crosses the interop
 * boundary, and the attributes here decide how each value is laid out on the way.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Basic;

namespace RT_PCB;

/// <summary>
/// The Guid is the IID that QueryInterface matches. InterfaceIsIUnknown gives a vtable of the three
/// IUnknown slots followed by these members in declaration order. Interop does not lay
/// IPCB_Primitive's members into this vtable, so only the members declared here count. Adding,
/// removing or reordering one shifts every later slot and sends calls to the wrong native method.
/// </summary>
[ComVisible(true)]
[Guid("88A12C1E-69F7-4B23-B54D-488649E12C2B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_Primitive3D : IPCB_Primitive
{
	/// <summary>
	/// The return is marshaled as a COM interface pointer that the runtime wraps, so the caller
	/// gets an IPCB_Board object rather than a raw pointer; the other MarshalAs(Interface) returns
	/// below work the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Board GetState_Board();

	TObjectId GetState_ObjectID();

	TV6_Layer GetState_Layer();

	/// <summary>
	/// UnmanagedType.I1 sends the bool as a single byte instead of the wider boolean that COM
	/// interop uses by default. Every bool return and argument marked I1 below relies on the native
	/// side using the same one-byte layout.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Selected();

	void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsPreRoute();

	void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);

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

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsElectricalPrim();

	void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

	void SetState_Layer(TV6_Layer argLayer);

	/// <summary>
	/// With no MarshalAs, a string return on a COM interface method uses the interop default, a
	/// BSTR. The runtime copies it into a managed string and then frees the native one, and this
	/// holds for each string getter that follows.
	/// </summary>
	string GetState_ObjectIDString();

	string GetState_Identifier();

	string GetState_DescriptorString();

	string GetState_DetailString();

	string GetState_UniqueId();

	string GetState_Handle();

	/// <summary>
	/// [In] sends the string one way only, toward the native object; nothing is copied back into
	/// the caller's value.
	/// </summary>
	void SetState_UniqueID([In] string argValue);

	/// <summary>
	/// The index is a 16-bit unsigned value from 0 to 65535. Casting a larger int to pass to
	/// SetState_Index wraps silently in an unchecked context, so 65536 arrives as 0.
	/// </summary>
	ushort GetState_Index();

	void SetState_Index(ushort argIndex);

	int GetState_UnionIndex();

	void SetState_UnionIndex(int argValue);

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
	/// The IntPtr holds no reference count and ties to no lifetime, so the address it carries stays
	/// meaningful only while the native object it points into is alive.
	/// </summary>
	IntPtr I_ObjectAddress();

	TCoordRect BoundingRectangle();

	TCoordRect BoundingRectangleForSelection();

	TCoordRect BoundingRectangleForPainting();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsHidden();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsFreePrimitive();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsSaveable(TAdvPCBFileFormatVersion argVer);

	void MoveByXY(int argX, int argY);

	void MoveToXY(int argX, int argY);

	void RotateBy(double argngle);

	void FlipXY(int argxis, TMirrorOperation argMirrOp);

	void Mirror(int argxis, TMirrorOperation argMirrOp);

	void SwapLayerPairs();

	void GraphicallyInvalidate();

	void BeginModify();

	void EndModify();

	void CancelModify();

	/// <summary>
	/// A StringBuilder marshaled as LPWStr becomes a fixed native UTF-16 buffer sized from its
	/// Capacity, and what the native side writes is copied back on return. Set Capacity large
	/// enough before the call, because the buffer cannot grow while native code fills it.
	/// </summary>
	void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

	int RequiredParamterSpace();

	void SetState_V7Layer(TV7_Layer argL);

	TV7_Layer GetState_V7Layer();

	TCoordRect BoundingRectangleChildren();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Primitive Replicate();

	/// <summary>
	/// All eight arguments pass by value in this order: the bool as one byte, the uint colour as 32
	/// bits, and the floats and ints at their own widths.
	/// </summary>
	void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);

	int GetState_FaceU();

	int GetState_FaceV();

	double GetState_FaceRotation();

	int GetState_FaceIdx();

	void SetState_FaceU(int argValue);

	void SetState_FaceV(int argValue);

	void SetState_FaceRotation(double argValue);

	void SetState_FaceIdx(int argValue);

	/// <summary>
	/// The three doubles are out parameters written by the native side and copied back after the
	/// call, so the vector comes back through the caller's variables rather than a return value.
	/// </summary>
	void GetOrientationVector(out double argX, out double argY, out double argZ);
}
