/*
 * Declares a COM interface through which managed code reaches a native rule object that carries
 * two kinds of state. The first is primitive-style state: board, layer, many boolean flags, links
 * to net, component, polygon, coordinate and dimension, bounding rectangles, and move, rotate and
 * mirror operations. The second is rule state: scope expressions, kind, net and layer scope, name,
 * comment and priority. Checking methods take one or two primitives and answer with a flag, a
 * violation object, strings, or entries written into a list or parameter object. Every member is a
 * vtable slot in declaration order, so managed callers and the native implementation must agree on
 * that order.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using RT_PCB;
using Basic;
using rt_basic;
using RT_ParameterList;

namespace PCBInterfaces
{
	/// <summary>
	/// InterfaceIsIUnknown makes this a plain IUnknown-based vtable interface with no IDispatch.
	/// .NET COM interop does not place the methods of the listed base interfaces into this
	/// interface's vtable, so every slot the native object provides has to be declared here at its
	/// exact position. Inserting, removing or reordering a member shifts every later slot, and
	/// calls then reach the wrong native method. The GUID is what QueryInterface matches, so
	/// changing it makes casts to this interface fail.
	/// </summary>
	[Guid("7D8F3771-476B-46EF-9D5B-EBDD21AA2F5A")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IPCB_Rule2 : IPCB_Rule, IPCB_Primitive
	{
		/// <summary>
		/// Interface returns come back as COM interface pointers wrapped in runtime callable
		/// wrappers. The methods are not marked to preserve their signatures, so each is called as
		/// an HRESULT-returning method and a failing HRESULT from the native side surfaces as an
		/// exception rather than a return value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Board GetState_Board();
		TObjectId GetState_ObjectID();
		TV6_Layer GetState_Layer();
		/// <summary>
		/// I1 marshals the bool as a single byte, where zero is false and any other value true,
		/// instead of the two-byte VARIANT_BOOL that COM interop uses by default. A bool member
		/// added without it would read or write the wrong width against the native side.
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
		/// <summary>
		/// Unlike its neighbours this flag has only a getter, and the next slot is SetState_Board,
		/// so adding a setter here would shift every slot that follows.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsElectricalPrim();
		void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
		void SetState_Layer(TV6_Layer argLayer);
		/// <summary>
		/// A string with no MarshalAs uses the COM interop default, a BSTR, which is the same form
		/// the members further down state explicitly. The marshaller copies the returned text into
		/// a managed string and frees the native one.
		/// </summary>
		string GetState_ObjectIDString();
		string GetState_Identifier();
		string GetState_DescriptorString();
		string GetState_DetailString();
		string GetState_UniqueId();
		string GetState_Handle();
		/// <summary>
		/// [In] marks the string as passed one way only, so nothing the native side does to it is
		/// copied back to the caller.
		/// </summary>
		void SetState_UniqueID([In] string argValue);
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
		/// The address comes back as an untyped IntPtr, which carries no reference count and no
		/// type information.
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
		/// The StringBuilder is marshalled as a caller-allocated wide-character buffer that the
		/// native side writes into and that is copied back after the call. Its Capacity must
		/// therefore be set large enough before calling, because the callee can only fill the space
		/// it is given.
		/// </summary>
		void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
		int RequiredParamterSpace();
		void SetState_V7Layer(TV7_Layer argL);
		TV7_Layer GetState_V7Layer();
		TCoordRect BoundingRectangleChildren();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Primitive Replicate();
		/// <summary>
		/// The eight arguments are passed strictly by position. Swapping two of the same type, such
		/// as the float arguments, still compiles but hands the native side the wrong values.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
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
		/// COM has no overloading, so the two ActualCheck declarations are two consecutive vtable
		/// slots, and C# chooses between them by argument count. The first returns a violation
		/// object for the pair of primitives. The second returns a flag and also takes an
		/// IInterfaceList argument.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Violation ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argViolations);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsUnary();
		/// <summary>
		/// Same buffer rule as Export_ToParameters: the StringBuilder's capacity must be set large
		/// enough before the call, because the native side writes into that space.
		/// </summary>
		void Export_ToParameters_IPCB_Rule([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
		string GetWhatsThisHelpString();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsValid();
		/// <summary>
		/// BStr is stated explicitly here and below. It matches the interop default for strings, so
		/// these returns marshal exactly like the unannotated string members above.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SubscopeMatches([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
		/// <summary>
		/// [In] on the interface parameters passes the pointers one way only, with no change
		/// marshalled back to the caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntryValue(int argI, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
		TUnit GetDisplayUnit();
		void FillHighlightParameters([In] [MarshalAs(UnmanagedType.Interface)] IWideParameterList argParameter, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
		/// <summary>
		/// The value is a 16-bit unsigned number, the same type Priority returns, so it holds 0 to
		/// 65535. An int cast to it outside a checked context wraps: 65536 becomes 0.
		/// </summary>
		ushort GetState_TmpPriority();
		void SetState_TmpPriority([In] ushort argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_RuleEnabled();
		void SetState_RuleEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The id travels as a BSTR in both directions, the same string form in which
		/// IPCB_RuleSetManager returns and accepts rule set ids.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_CustomRuleSetId();
		void SetState_CustomRuleSetId([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
	}
}
