/*
 * Declares the COM interface through which managed code drives a hole-to-hole clearance rule
 * object: many state get/set pairs, scope and checking methods, and finally the gap and
 * stacked-microvia settings. The interface is IUnknown-based, so the runtime binds every call by
 * vtable slot. The member order here is therefore the binary contract with the native object, and
 * reordering, adding or removing a member shifts every later call. Every bool is marshaled as a
 * single byte and every object reference as an interface pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Basic;
using rt_basic;
using PCB;
using branevio;
using Integrated;
using AD21;

namespace RT_PCB
{
	#region IPCB_HoleToHoleClearanceRule
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("758B8371-7A71-4305-A201-45B5C8EBF3E3")]
	public interface IPCB_HoleToHoleClearanceRule : IPCB_Rule, IPCB_Primitive
	{
		/// <summary>
		/// In COM interop, members of IPCB_Rule and IPCB_Primitive get no vtable slots through C#
		/// interface inheritance. The inherited ones the native object implements are therefore
		/// redeclared in this list, in slot order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Board GetState_Board();
		/// <summary>
		/// No method sets PreserveSig. Natively, each method returns an HRESULT, and the declared
		/// result travels as a trailing out value. A failure HRESULT turns into a .NET exception
		/// rather than a return value.
		/// </summary>
		TObjectId GetState_ObjectID();
		TV6_Layer GetState_Layer();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Selected();
		/// <summary>
		/// The I1 attribute makes the flag one byte wide in both directions instead of the
		/// four-byte default, so getter and setter agree with the native side.
		/// </summary>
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
		/// <summary>
		/// The plain Enabled pair sits beside the _Direct and v-suffixed variants. Each pair takes
		/// its own vtable slots.
		/// </summary>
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
		/// These strings use the default COM string marshaling, a BSTR, which the runtime copies
		/// into a managed string.
		/// </summary>
		string GetState_ObjectIDString();
		string GetState_Identifier();
		string GetState_DescriptorString();
		string GetState_DetailString();
		string GetState_UniqueId();
		string GetState_Handle();
		/// <summary>
		/// [In] lets argValue flow only into the native call; nothing is copied back.
		/// </summary>
		void SetState_UniqueID([In] string argValue);
		/// <summary>
		/// Index is a 16-bit unsigned value, so only 0 to 65535 can be set. A larger int needs an
		/// unchecked cast that keeps its low 16 bits: 65536 becomes 0 and 70000 becomes 4464.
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
		/// <summary>
		/// The net, component, polygon, coordinate and dimension getters return interface pointers,
		/// and each has a matching setter further down.
		/// </summary>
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
		IntPtr I_ObjectAddress();
		/// <summary>
		/// General, selection and painting bounding rectangles are separate slots. A fourth, for
		/// children, comes later.
		/// </summary>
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
		/// <summary>
		/// FlipXY and Mirror share one parameter list, so only their slot positions tell the native
		/// side which operation is wanted.
		/// </summary>
		void FlipXY(int argxis, TMirrorOperation argMirrOp);
		void Mirror(int argxis, TMirrorOperation argMirrOp);
		void SwapLayerPairs();
		void GraphicallyInvalidate();
		void BeginModify();
		void EndModify();
		void CancelModify();
		/// <summary>
		/// argParams is marshaled as a writable wide-character buffer sized by the StringBuilder's
		/// capacity. The native side writes into it and the text is copied back, so the caller must
		/// reserve enough capacity before the call.
		/// </summary>
		void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
		int RequiredParamterSpace();
		/// <summary>
		/// The V7 layer pair stands beside the V6 GetState_Layer/SetState_Layer pair, so either
		/// layer type can be used.
		/// </summary>
		void SetState_V7Layer(TV7_Layer argL);
		TV7_Layer GetState_V7Layer();
		TCoordRect BoundingRectangleChildren();
		/// <summary>
		/// Replicate's result is typed only as IPCB_Primitive. Reaching the rule members on it
		/// needs a cast, which queries the object for this interface's Guid.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Primitive Replicate();
		/// <summary>
		/// The eight arguments go by value in exactly this order, with argEnable as a one-byte
		/// bool. Swapping two same-typed arguments, such as two floats or the two ints, still
		/// compiles but feeds wrong values natively.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
		/// <summary>
		/// The two scope expressions are read and written as strings. Scope1Includes and
		/// Scope2Includes below each take one primitive.
		/// </summary>
		string GetState_Scope1Expression();
		string GetState_Scope2Expression();
		TRuleKind GetState_RuleKind();
		TNetScope GetState_NetScope();
		TRuleLayerKind GetState_LayerKind();
		string GetState_Comment();
		string GetState_Name();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DRCEnabled();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DefinedByLogicalDocument();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsAdvanced();
		void SetState_Scope1Expression([In] string argValue);
		void SetState_Scope2Expression([In] string argValue);
		void SetState_RuleKind(TRuleKind argValue);
		void SetState_NetScope(TNetScope argValue);
		void SetState_LayerKind(TRuleLayerKind argValue);
		void SetState_Comment(string argValue);
		void SetState_Name(string argValue);
		void SetState_DRCEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetState_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetState_IsAdvanced([MarshalAs(UnmanagedType.I1)] bool argValue);
		ushort Priority();
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindIsValid(TScopeKind argScopeKind);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope1Includes([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope2Includes([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool NetScopeMatches([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
		/// <summary>
		/// CheckBinaryScope and NetScopeMatches take two primitives, while CheckUnaryScope takes
		/// one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
		int GetState_CollisionExpansion();
		string GetState_DataSummaryString();
		string GetState_ShortDescriptorString();
		string GetState_ScopeDescriptorString();
		string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface)] IPCB_Violation argV);
		/// <summary>
		/// ActualCheck is overloaded by parameter count: one form returns an IPCB_Violation, the
		/// other also takes an IInterfaceList and returns a one-byte bool. C# allows the shared
		/// name because the parameter lists differ, and each overload keeps its own slot in
		/// declaration order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Violation ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argViolations);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsUnary();
		/// <summary>
		/// This export has the same signature as Export_ToParameters, which one C# interface cannot
		/// declare twice, so it carries a distinct name. Native dispatch uses only its slot, and
		/// its StringBuilder needs the same up-front capacity.
		/// </summary>
		void Export_ToParameters_IPCB_Rule([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
		string GetWhatsThisHelpString();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsValid();
		/// <summary>
		/// The gap is read and written as an int. The stacked-microvia flag pair uses one-byte
		/// bools like the other flags.
		/// </summary>
		int GetState_Gap();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_AllowStackedMicroVias();
		void SetState_Gap(int argValue);
		void SetState_AllowStackedMicroVias([MarshalAs(UnmanagedType.I1)] bool argValue);
	}

	#endregion
}
