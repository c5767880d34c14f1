/*
 * Declares the COM contract for a silkscreen-to-solder-mask clearance rule object that lives on
 * the native side, so managed code can read and change its settings through an IUnknown-based
 * vtable. An IUnknown-style interface in .NET does not carry its base interface's slots, so the
 * inherited members are declared again with new, in slot order, before the two property pairs that
 * belong to this rule alone. Calls are dispatched purely by slot position, so inserting, removing
 * or reordering any member shifts every later slot and sends calls to the wrong native method.
 * Booleans cross as single bytes, objects as interface pointers and strings as marshalled text.
 */
using MIDL_rt_pcb_0028_v0000;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB;

/// <summary>
/// This interface represents the Silkscreen to Solder Mask Clearance rule in PCB.
/// </summary>
[ComVisible(true)]
[Guid("36D10D10-EF35-40F9-90D9-45676FBC778A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_SilkToSolderMaskClearanceRule : IPCB_Rule
{
   /// <summary>
   /// Interface marshalling hands back a COM interface pointer that the runtime wraps in a callable
   /// wrapper; a null native pointer comes back as null.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   new IPCB_Board GetState_Board();
   new TObjectId GetState_ObjectID();
   new TV6_Layer GetState_Layer();
   /// <summary>
   /// I1 makes the result a one-byte value instead of the four-byte default for bool; zero maps to
   /// false and any nonzero byte to true. Every bool getter and setter in this interface uses the
   /// same one-byte width.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Selected();
   /// <summary>
   /// The argument is likewise sent as a single byte, 1 for true and 0 for false.
   /// </summary>
   new void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsPreRoute();
   new void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_InSelectionMemory(int argIndex);
   new void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_PadCacheRobotFlag();
   new void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Enabled();
   new void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Enabled_Direct();
   new void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Enabled_vNet();
   new void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Enabled_vPolygon();
   new void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Enabled_vComponent();
   new void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Enabled_vCoordinate();
   new void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Enabled_vDimension();
   new void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Used();
   new void SetState_Used([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_DRCError();
   new void SetState_DRCError([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_MiscFlag1();
   new void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_MiscFlag2();
   new void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_MiscFlag3();
   new void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_EnableDraw();
   new void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_Moveable();
   new void SetState_Moveable([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_UserRouted();
   new void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_TearDrop();
   new void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsTenting();
   new void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsTenting_Top();
   new void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsTenting_Bottom();
   new void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsTestPoint_Top();
   new void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsTestPoint_Bottom();
   new void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsAssyTestPoint_Top();
   new void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsAssyTestPoint_Bottom();
   new void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsKeepout();
   new void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_AllowGlobalEdit();
   new void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_PolygonOutline();
   new void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_InBoard();
   new void SetState_InBoard([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_InPolygon();
   new void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_InComponent();
   new void SetState_InComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_InNet();
   new void SetState_InNet([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_InCoordinate();
   new void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_InDimension();
   new void SetState_InDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_DrawAsPreview();
   new void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsElectricalPrim();
   /// <summary>
   /// The board travels as an interface pointer. This setter's slot is fixed by where it is
   /// declared, after GetState_IsElectricalPrim, not by its pairing with GetState_Board, so moving
   /// it up beside that getter would shift every slot in between.
   /// </summary>
   new void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
   new void SetState_Layer(TV6_Layer argLayer);
   /// <summary>
   /// String results use the default marshalling for COM interface methods, a BSTR that the runtime
   /// copies into a managed string and then frees.
   /// </summary>
   new string GetState_ObjectIDString();
   new string GetState_Identifier();
   new string GetState_DescriptorString();
   new string GetState_DetailString();
   new string GetState_UniqueId();
   new string GetState_Handle();
   /// <summary>
   /// [In] limits marshalling to the caller-to-callee direction, so nothing the native side does to
   /// the text is copied back.
   /// </summary>
   new void SetState_UniqueID([In] string argValue);
   /// <summary>
   /// The index is an unsigned 16-bit value, so only 0 through 65535 can be represented.
   /// </summary>
   new ushort GetState_Index();
   new void SetState_Index(ushort argIndex);
   new int GetState_UnionIndex();
   new void SetState_UnionIndex(int argValue);
   new TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
   new int GetState_ReliefConductorWidth();
   new int GetState_ReliefEntries();
   new int GetState_ReliefAirGap();
   new int GetState_PasteMaskExpansion();
   new int GetState_SolderMaskExpansion();
   new int GetState_PowerPlaneClearance();
   new int GetState_PowerPlaneReliefExpansion();
   [return: MarshalAs(UnmanagedType.Interface)]
   new IPCB_Net GetState_Net();
   [return: MarshalAs(UnmanagedType.Interface)]
   new IPCB_Component GetState_Component();
   [return: MarshalAs(UnmanagedType.Interface)]
   new IPCB_Polygon GetState_Polygon();
   [return: MarshalAs(UnmanagedType.Interface)]
   new IPCB_Coordinate GetState_Coordinate();
   [return: MarshalAs(UnmanagedType.Interface)]
   new IPCB_Dimension GetState_Dimension();
   new TViewableObjectID GetState_ViewableObjectID();
   new void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
   new void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
   new void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
   new void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
   new void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
   /// <summary>
   /// nint is pointer-sized, so the returned address is 32 bits wide in a 32-bit process and 64
   /// bits in a 64-bit one; it is a raw number, not a managed reference.
   /// </summary>
   new nint I_ObjectAddress();
   /// <summary>
   /// The rectangle comes back by value as a structure, so its managed field layout has to match
   /// the native one field for field.
   /// </summary>
   new Basic.TCoordRect BoundingRectangle();
   new Basic.TCoordRect BoundingRectangleForSelection();
   new Basic.TCoordRect BoundingRectangleForPainting();
   [return: MarshalAs(UnmanagedType.I1)]
   new bool IsHidden();
   [return: MarshalAs(UnmanagedType.I1)]
   new bool IsFreePrimitive();
   [return: MarshalAs(UnmanagedType.I1)]
   new bool IsSaveable(TAdvPCBFileFormatVersion argVer);
   new void MoveByXY(int argX, int argY);
   new void MoveToXY(int argX, int argY);
   new void RotateBy(double argngle);
   new void FlipXY(int argxis, TMirrorOperation argMirrOp);
   new void Mirror(int argxis, TMirrorOperation argMirrOp);
   new void SwapLayerPairs();
   new void GraphicallyInvalidate();
   new void BeginModify();
   new void EndModify();
   new void CancelModify();
   /// <summary>
   /// With LPWStr, the runtime passes a UTF-16 buffer sized from the StringBuilder's capacity and
   /// copies back what the native side wrote, up to the first null. The caller therefore has to set
   /// a large enough capacity before the call.
   /// </summary>
   new void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
   new int RequiredParamterSpace();
   new void SetState_V7Layer(Basic.TV7_Layer argL);
   new Basic.TV7_Layer GetState_V7Layer();
   new Basic.TCoordRect BoundingRectangleChildren();
   [return: MarshalAs(UnmanagedType.Interface)]
   new IPCB_Primitive Replicate();
   new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
   new string GetState_Scope1Expression();
   new string GetState_Scope2Expression();
   /// <summary>
   /// Rule kind, net scope and layer kind cross as enum values, so each managed enum's underlying
   /// type must match the width the native side uses.
   /// </summary>
   new TRuleKind GetState_RuleKind();
   new TNetScope GetState_NetScope();
   new TRuleLayerKind GetState_LayerKind();
   new string GetState_Comment();
   new string GetState_Name();
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_DRCEnabled();
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_DefinedByLogicalDocument();
   [return: MarshalAs(UnmanagedType.I1)]
   new bool GetState_IsAdvanced();
   new void SetState_Scope1Expression([In] string argValue);
   new void SetState_Scope2Expression([In] string argValue);
   new void SetState_RuleKind(TRuleKind argValue);
   new void SetState_NetScope(TNetScope argValue);
   new void SetState_LayerKind(TRuleLayerKind argValue);
   new void SetState_Comment(string argValue);
   new void SetState_Name(string argValue);
   new void SetState_DRCEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
   new void SetState_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1)] bool argValue);
   new void SetState_IsAdvanced([MarshalAs(UnmanagedType.I1)] bool argValue);
   /// <summary>
   /// Priority is returned as an unsigned 16-bit value.
   /// </summary>
   new ushort Priority();
   [return: MarshalAs(UnmanagedType.I1)]
   new bool ScopeKindIsValid(TScopeKind argScopeKind);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool Scope1Includes([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool Scope2Includes([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool NetScopeMatches([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
   new int GetState_CollisionExpansion();
   new string GetState_DataSummaryString();
   new string GetState_ShortDescriptorString();
   new string GetState_ScopeDescriptorString();
   new string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface)] IPCB_Violation argV);
   /// <summary>
   /// Each C# overload here is a separate vtable entry taken in declaration order. The runtime
   /// picks between the two forms only by managed signature, so this form and the list-taking form
   /// below must keep their relative order.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   new IPCB_Violation ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
   /// <summary>
   /// This form takes an IInterfaceList, passed as an interface pointer, along with the two
   /// primitives, and returns a one-byte bool instead of an interface.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   new bool ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argViolations);
   [return: MarshalAs(UnmanagedType.I1)]
   new bool IsUnary();
   /// <summary>
   /// The same buffer rules as Export_ToParameters apply: the StringBuilder's capacity bounds what
   /// the native side can write.
   /// </summary>
   new void Export_ToParameters_IPCB_Rule([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
   new string GetWhatsThisHelpString();
   [return: MarshalAs(UnmanagedType.I1)]
   new bool IsValid();

   /// <summary>
   /// First member that belongs to this rule alone, declared without new and placed after all
   /// redeclared ones. The gap is carried as a signed 32-bit int.
   /// </summary>
   int GetState_SilkToMaskGap();
   void SetState_SilkToMaskGap(int argValue);
   /// <summary>
   /// The exposed-copper flag is a one-byte bool like the inherited flags, and its getter comes
   /// before its setter, as with the gap pair above.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   bool GetState_IsClearanceToExposedCopper();
   void SetState_IsClearanceToExposedCopper([MarshalAs(UnmanagedType.I1)] bool argValue);
}
