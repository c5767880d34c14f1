/*
 * Declares the COM contract for a clearance-matrix design rule that lives behind an IUnknown
 * vtable. The members are laid out in four runs: the primitive-level state accessors, the generic
 * rule members (scopes, kind, name, checks), the clearance members (gap and per-pair clearances),
 * and the matrix members. The matrix members hand out keyed per-layer rules, two
 * IPCB_ClearanceMatrixInfrastructure tables and a default rule. Related objects such as the board,
 * net, component or violations cross as COM interface pointers, and primitives are passed back in
 * for the scope and check calls. The runtime dispatches every call by slot position, so the member
 * order here is part of the contract.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The Guid is the interface ID matched during QueryInterface, so changing it makes casts from
    /// the COM object to this interface fail. InterfaceIsIUnknown gives a plain vtable with no
    /// IDispatch. COM interop does not place inherited members into a derived interface's vtable,
    /// which is why the base interface's members are declared again here. Inserting, removing or
    /// reordering any member shifts every later slot and sends calls to the wrong entry point.
    /// </summary>
    [ComVisible(true)]
    [Guid("9F755B96-9A09-4A44-AB28-C93B01F5A18D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ClearanceMatrixConstraint : IPCB_ClearanceGapByLayerConstraint
    {
        /// <summary>
        /// The board comes back as a COM interface pointer that the runtime wraps for managed use;
        /// the same marshalling applies to every interface-typed return and argument below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();

        TObjectId GetState_ObjectID();

        TV6_Layer GetState_Layer();

        /// <summary>
        /// Every bool in this interface is marshalled as a single byte. Without I1 the interop
        /// default is a four-byte BOOL, so leaving the attribute off on a new member would read or
        /// write the wrong width and can misreport the value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();

        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();

        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);

        /// <summary>
        /// The interface puts no range on argIndex; which selection-memory indices exist is decided
        /// by whatever implements it, and SetState_InSelectionMemory below takes the same index.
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


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();

        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

        void SetState_Layer(TV6_Layer argLayer);

        /// <summary>
        /// Strings without a MarshalAs attribute use the COM default for interface methods, a BSTR:
        /// the callee allocates the returned string and the runtime copies it into a managed string
        /// and frees the BSTR.
        /// </summary>
        string GetState_ObjectIDString();

        string GetState_Identifier();

        string GetState_DescriptorString();

        string GetState_DetailString();

        string GetState_UniqueId();

        string GetState_Handle();

        /// <summary>
        /// [In] makes the string one-way, so nothing the callee does to its copy is carried back to
        /// the caller.
        /// </summary>
        void SetState_UniqueID([In] string argValue);

        /// <summary>
        /// The index is a 16-bit unsigned value, so SetState_Index can only carry 0 to 65535, while
        /// the union index below is a full int.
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
        /// The address comes back as a bare IntPtr that carries no type or lifetime, so the runtime
        /// does nothing to keep the object it points at alive.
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
        /// The StringBuilder is marshalled as a wide-character buffer of its current capacity, so
        /// the caller must size that capacity before the call; the callee cannot return more text
        /// than fits.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);

        int RequiredParamterSpace();

        /// <summary>
        /// Two layer accessor pairs exist with different types, TV6_Layer through GetState_Layer
        /// and SetState_Layer above and Basic.TV7_Layer here, so callers must use the pair whose
        /// type they hold.
        /// </summary>
        void SetState_V7Layer(Basic.TV7_Layer argL);

        Basic.TV7_Layer GetState_V7Layer();

        Basic.TCoordRect BoundingRectangleChildren();

        /// <summary>
        /// Replicate is typed as IPCB_Primitive, so reaching the rule or matrix members on the
        /// result needs a cast to this interface, which performs a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();

        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);

        /// <summary>
        /// The rule carries two scope expressions. Scope1Includes and Scope2Includes below each
        /// test one primitive, CheckBinaryScope takes a pair and CheckUnaryScope a single
        /// primitive.
        /// </summary>
        string GetState_Scope1Expression();

        string GetState_Scope2Expression();

        TRuleKind GetState_RuleKind();
        TNetScope GetState_NetScope();
        TRuleLayerKind GetState_LayerKind();

        string GetState_Comment();                 //rule Comment
        string GetState_Name();             //rule Name

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCEnabled();     //DRC enabled for this rule

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DefinedByLogicalDocument();  // Defined in logical document

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAdvanced();

        void SetState_Scope1Expression([In] string argValue);

        void SetState_Scope2Expression([In] string argValue);

        void SetState_RuleKind(TRuleKind argValue);

        void SetState_NetScope(TNetScope argValue);

        void SetState_LayerKind(TRuleLayerKind argValue);

        void SetState_Comment(string argValue);

        void SetState_Name(string argValue);

        void SetState_DRCEnabled([MarshalAs(UnmanagedType.I1)]
        bool argValue);

        void SetState_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1)]
        bool argValue);      // Defined in logical document

        void SetState_IsAdvanced([MarshalAs(UnmanagedType.I1)]
        bool argValue);

        ushort Priority();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool NetScopeMatches([MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP);

        int GetState_CollisionExpansion();

        string GetState_DataSummaryString();

        string GetState_ShortDescriptorString();

        string GetState_ScopeDescriptorString();

        /// <summary>
        /// This takes the IPCB_Violation type that the first ActualCheck overload returns.
        /// </summary>
        string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface)]
        IPCB_Violation argV);

        /// <summary>
        /// ActualCheck is overloaded: this form returns one IPCB_Violation for the pair, while the
        /// next returns a bool and works with a caller-supplied rt_basic.IInterfaceList. Each
        /// overload occupies its own vtable slot in declaration order, and C# picks between them by
        /// argument count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Violation ActualCheck([MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argViolations);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsUnary();

        /// <summary>
        /// The same caller-sized LPWStr buffer rule as Export_ToParameters applies here.
        /// </summary>
        void Export_ToParameters_IPCB_Rule([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);

        string GetWhatsThisHelpString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();

        #region IPCB_ClearanceConstraint

        /// <summary>
        /// The members from here on carry the clearance-rule part of the vtable; the region markers
        /// are for reading only and add nothing to the layout.
        /// </summary>
        int GetState_Gap();
        void SetState_Gap(int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitivesViolate([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
        TClearanceConstraintMode GetState_Mode();
        /// <summary>
        /// SetClearance and GetClearance each have two overloads, one taking primitives and one
        /// taking TObjectClearanceId values. These are separate vtable slots, so passing enum
        /// values rather than primitives reaches a different native entry point.
        /// </summary>
        void SetClearance([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, int argValue);
        void SetClearance(TObjectClearanceId argObj1, TObjectClearanceId argObj2, int argValue);
        int GetClearance([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
        int GetClearance(TObjectClearanceId argP1, TObjectClearanceId argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnorePadToPad();

        void SetState_IgnorePadToPad([MarshalAs(UnmanagedType.I1)] bool argValue);

        #endregion

        #region IPCB_ClearanceMatrixConstraint

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMatrix();
        void SetState_IsMatrix([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The getter and the setter that follows are keyed by a TGapByLayerInfoKey passed by value
        /// and exchange an IPCB_ClearanceConstraint interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ClearanceConstraint GetState_RuleOnLayer([In] TGapByLayerInfoKey argKey);
        void SetState_RuleOnLayer([In] TGapByLayerInfoKey argKey, [In, MarshalAs(UnmanagedType.Interface)] IPCB_ClearanceConstraint argValue);
        /// <summary>
        /// Unlike GetClearance above, these two take a Basic.TV7_Layer. This one takes a primitive
        /// pair, and the next takes a TObjectClearanceId against one primitive.
        /// </summary>
        int GetClearancePrimPrimOnLayer([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive2, Basic.TV7_Layer argLayer);
        int GetClearanceIDPrimOnLayer(TObjectClearanceId argClearanceId, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, Basic.TV7_Layer argLayer);
        void ClearItems();
        [return: MarshalAs(UnmanagedType.I1)]
        bool LayerRulesIsPresent();
        /// <summary>
        /// Two separate IPCB_ClearanceMatrixInfrastructure objects come from here and the next
        /// getter, each offering the row and column cell calls of that interface. The default rule
        /// accessors after them exchange an IPCB_ClearanceConstraint outside either table.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ClearanceMatrixInfrastructure GetState_ClearanceRulesInfrastructure();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ClearanceMatrixInfrastructure GetState_SameClearanceRulesInfrastructure();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ClearanceConstraint GetState_DefaultSameClearanceRule();
        void SetState_DefaultSameClearanceRule([In, MarshalAs(UnmanagedType.Interface)] IPCB_ClearanceConstraint argRule);
        void Clear();

        /// <summary>
        /// The data crosses as one BSTR in each direction, and its text format is set by whatever
        /// implements the interface.
        /// </summary>
        string GetState_Data();
        void SetState_Data([In] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();

        #endregion
    }
}
