/*
 * Describes, as a COM vtable, a wirebond design rule object: callers read and write its primitive
 * state, rule scope and wirebond limits through paired GetState_ and SetState_ methods. Because
 * the interface is IUnknown-based, every call is dispatched by slot position, so the declaration
 * order of each member, including the overloaded ActualCheck pair, is the contract with the native
 * side. Booleans cross as single bytes, boards and owners as interface pointers, and text as BSTRs
 * or caller-sized wide buffers. The wirebond-specific settings come last, after the primitive and
 * rule members.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>
/// InterfaceIsIUnknown means no IDispatch late binding is offered, and the GUID is the identity
/// QueryInterface uses to hand out this vtable.
/// </summary>
[ComVisible(true)]
[GuidAttribute("C9CA25C4-8648-4665-B4DA-46081FB2C334")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_WirebondRule : IPCB_Rule, IPCB_Primitive
{
  
    /// <summary>
    /// IPCB_Rule and IPCB_Primitive are listed as bases, but COM interop does not put
    /// base-interface methods into this interface's vtable, so every base member is declared again
    /// here. Removing, adding or reordering any of them shifts all later slots and sends calls to
    /// the wrong native method.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Board GetState_Board();

    TObjectId GetState_ObjectID();

    TV6_Layer GetState_Layer();

    /// <summary>
    /// UnmanagedType.U1 passes the bool as one byte. Without it the marshaler would use a 4-byte
    /// Win32 BOOL, and the two sides would read or write the wrong width.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Selected();
    void SetState_Selected([MarshalAs(UnmanagedType.U1)] bool argb);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsPreRoute();
    void SetState_IsPreRoute([MarshalAs(UnmanagedType.U1)] bool argb);

    /// <summary>
    /// The index travels as a 32-bit int and the flag as a single byte. No range for argIndex is
    /// declared here, so its bounds are set by the implementing object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_InSelectionMemory(int argIndex);
    void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_PadCacheRobotFlag();
    void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Enabled();
    void SetState_Enabled([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Enabled_Direct();
    void SetState_Enabled_Direct([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Enabled_vNet();
    void SetState_Enabled_vNet([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Enabled_vPolygon();
    void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Enabled_vComponent();
    void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Enabled_vCoordinate();
    void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Enabled_vDimension();
    void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Used();
    void SetState_Used([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_DRCError();
    void SetState_DRCError([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_MiscFlag1();
    void SetState_MiscFlag1([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_MiscFlag2();
    void SetState_MiscFlag2([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_MiscFlag3();
    void SetState_MiscFlag3([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_EnableDraw();
    void SetState_EnableDraw([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_Moveable();
    void SetState_Moveable([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_UserRouted();
    void SetState_UserRouted([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_TearDrop();
    void SetState_TearDrop([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsTenting();
    void SetState_IsTenting([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsTenting_Top();
    void SetState_IsTenting_Top([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsTenting_Bottom();
    void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsTestPoint_Top();
    void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsTestPoint_Bottom();
    void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsAssyTestPoint_Top();
    void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsAssyTestPoint_Bottom();
    void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsKeepout();
    void SetState_IsKeepout([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_AllowGlobalEdit();
    void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_PolygonOutline();
    void SetState_PolygonOutline([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_InBoard();
    void SetState_InBoard([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_InPolygon();
    void SetState_InPolygon([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_InComponent();
    void SetState_InComponent([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_InNet();
    void SetState_InNet([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_InCoordinate();
    void SetState_InCoordinate([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_InDimension();
    void SetState_InDimension([MarshalAs(UnmanagedType.U1)] bool argValue);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_DrawAsPreview();
    void SetState_DrawAsPreview([MarshalAs(UnmanagedType.U1)] bool argValue);

    /// <summary>
    /// Only a getter is declared for this flag, so callers cannot set it through this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsElectricalPrim();

    void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

    void SetState_Layer(TV6_Layer argLayer);
    /// <summary>
    /// These strings have no MarshalAs, so on an IUnknown interface they are returned as BSTRs. The
    /// marshaler copies the text into a managed string and frees the native BSTR.
    /// </summary>
    string GetState_ObjectIDString();

    string GetState_Identifier();

    string GetState_DescriptorString();

    string GetState_DetailString();

    string GetState_UniqueId();

    string GetState_Handle();
    /// <summary>
    /// [In] makes the string one-way: it goes to the native side and nothing is copied back.
    /// </summary>
    void SetState_UniqueID([In] string argValue);

    /// <summary>
    /// The index is a 16-bit unsigned value in both directions, so it ranges from 0 to 65535. A
    /// caller holding a larger int must narrow it before calling SetState_Index.
    /// </summary>
    ushort GetState_Index();
    void SetState_Index(ushort argIndex);

    int GetState_UnionIndex();
    void SetState_UnionIndex(int argValue);

    /// <summary>
    /// These plane, relief and mask values are read-only here: each has an int getter and no
    /// matching setter.
    /// </summary>
    TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
    
    int GetState_ReliefConductorWidth();

    int GetState_ReliefEntries();

    int GetState_ReliefAirGap();

    int GetState_PasteMaskExpansion();

    int GetState_SolderMaskExpansion();

    int GetState_PowerPlaneClearance();

    int GetState_PowerPlaneReliefExpansion();


    /// <summary>
    /// Owner objects come back as interface pointers wrapped for managed use. A null native pointer
    /// becomes a null reference, so callers should test the result before use.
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
    /// <summary>
    /// The owner setters are declared after all the owner getters and ViewableObjectID, and their
    /// slots follow that order rather than sitting beside the getters.
    /// </summary>
    void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
    void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
    void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);

    void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);

    void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
    /// <summary>
    /// The address is returned as a raw IntPtr, and the marshaler does no reference counting on it,
    /// so it carries no ownership.
    /// </summary>
    IntPtr I_ObjectAddress();

    /// <summary>
    /// Each bounding rectangle is returned by value as a Basic.TCoordRect struct, so its layout
    /// must match the native rectangle exactly.
    /// </summary>
    Basic.TCoordRect BoundingRectangle();
    Basic.TCoordRect BoundingRectangleForSelection();
    Basic.TCoordRect BoundingRectangleForPainting();

    [return: MarshalAs(UnmanagedType.U1)]
    bool IsHidden();

    [return: MarshalAs(UnmanagedType.U1)]
    bool IsFreePrimitive();

    [return: MarshalAs(UnmanagedType.U1)]
    bool IsSaveable(TAdvPCBFileFormatVersion argVer);

    /// <summary>
    /// Coordinates and offsets here are 32-bit ints, and the rotation angle is a double.
    /// </summary>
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
    /// The StringBuilder is marshaled as a native wide-character buffer sized by its Capacity. The
    /// callee writes into it and the text is copied back on return, so the capacity must be set
    /// large enough before the call.
    /// </summary>
    void Export_ToParameters(
        [MarshalAs(UnmanagedType.LPWStr)]System.Text.StringBuilder argParams);

    int RequiredParamterSpace();

    void SetState_V7Layer(Basic.TV7_Layer argL);
    Basic.TV7_Layer GetState_V7Layer();

    Basic.TCoordRect BoundingRectangleChildren();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive Replicate();
    /// <summary>
    /// All eight preview arguments are input-only: the flag is one byte, the colour an unsigned
    /// 32-bit value, the two ints 32-bit values, and opacity and the last three values 32-bit
    /// floats.
    /// </summary>
    void SetState_Preview(
        [MarshalAs(UnmanagedType.U1)][In] bool argEnable,
        [In] uint argColor,
        [In] float argOpacity,
        [In] int argz,
        [In] int argHeight,
        [In] float argsx,
        [In] float argsy,
        [In] float argSZ);

    string GetState_Scope1Expression();

    string GetState_Scope2Expression();

    TRuleKind GetState_RuleKind();

    TNetScope GetState_NetScope();

    TRuleLayerKind GetState_LayerKind();

    string GetState_Comment();

    string GetState_Name();

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_DRCEnabled();

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_DefinedByLogicalDocument();

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_IsAdvanced();

    /// <summary>
    /// The rule setters form one block after all the rule getters. Slot order follows this
    /// declaration order, not any pairing of getter and setter.
    /// </summary>
    void SetState_Scope1Expression([In] string argValue);
    void SetState_Scope2Expression([In] string argValue);
    void SetState_RuleKind(TRuleKind argValue);
    void SetState_NetScope(TNetScope argValue);
    void SetState_LayerKind(TRuleLayerKind argValue);
    /// <summary>
    /// These two setters omit [In], but a string parameter is in-only by default, so they marshal
    /// the same way as the scope expression setters.
    /// </summary>
    void SetState_Comment(string argValue);
    void SetState_Name(string argValue);
    void SetState_DRCEnabled([MarshalAs(UnmanagedType.U1)] bool argValue);
    void SetState_DefinedByLogicalDocument(
        [MarshalAs(UnmanagedType.U1)] bool argValue);
    void SetState_IsAdvanced([MarshalAs(UnmanagedType.U1)] bool argValue);

    /// <summary>
    /// Priority is a 16-bit unsigned value, so it ranges from 0 to 65535.
    /// </summary>
    ushort Priority();

    [return : MarshalAs(UnmanagedType.U1)]
    bool ScopeKindIsValid(TScopeKind argScopeKind);

    /// <summary>
    /// Scope1Includes and Scope2Includes each test a single primitive, while NetScopeMatches and
    /// CheckBinaryScope take a pair. Each returns a one-byte bool.
    /// </summary>
    [return : MarshalAs(UnmanagedType.U1)]
    bool Scope1Includes([MarshalAs(UnmanagedType.Interface)] 
        IPCB_Primitive argP);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Scope2Includes([MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP);

    [return : MarshalAs(UnmanagedType.U1)]
    bool NetScopeMatches(
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1,
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

    [return : MarshalAs(UnmanagedType.U1)]
    bool CheckBinaryScope(
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1,
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);

    int GetState_CollisionExpansion();

    string GetState_DataSummaryString();
    string GetState_ShortDescriptorString();
    string GetState_ScopeDescriptorString();

    string GetState_ViolationDescriptorString(
        [MarshalAs(UnmanagedType.Interface)] IPCB_Violation argV);

    /// <summary>
    /// There are two ActualCheck overloads. C# picks between them by argument count, while the
    /// native side sees two separate slots in this order. The first returns a violation interface;
    /// the second returns a bool and also receives a list argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Violation ActualCheck(
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1,
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ActualCheck(
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1,
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2,
        [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argViolations);

	[return: MarshalAs(UnmanagedType.U1)]
    bool IsUnary();

    /// <summary>
    /// Uses the same caller-sized wide buffer as Export_ToParameters.
    /// </summary>
    void Export_ToParameters_IPCB_Rule(
        [MarshalAs(UnmanagedType.LPWStr)]System.Text.StringBuilder argParams);

    string GetWhatsThisHelpString();

    [return: MarshalAs(UnmanagedType.U1)]
    bool IsValid();

    /// <summary>
    /// In the wirebond settings, the gap, the lengths and the bond finger distances are 32-bit ints
    /// and the angle is a double. The interface itself enforces no relation between them, such as
    /// minimum length below maximum.
    /// </summary>
    int GetState_WireToWireGap();
    void SetState_WireToWireGap(int argValue);
    int GetState_MinWireLength();
    void SetState_MinWireLength(int argValue);
    int GetState_MaxWireLength();
    void SetState_MaxWireLength(int argValue);
    int GetState_BondFingerSpace();
    void SetState_BondFingerSpace(int argValue);
    int GetState_BondFingerMargin();
    void SetState_BondFingerMargin(int argValue);
    double GetState_Angle();
    void SetState_Angle(double argValue);

    /// <summary>
    /// The alignment flag uses the same one-byte bool marshaling as the other flags.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetState_BondFingerToWireAlignment();
    void SetState_BondFingerToWireAlignment([MarshalAs(UnmanagedType.U1)] bool argValue);

}
