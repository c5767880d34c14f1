/*
 * Declares the vtable through which managed code reaches a polygon connect style rule object
 * across COM interop. An IUnknown-based interface does not get its base interfaces' methods laid
 * into its own vtable, so members are restated here, and every call goes to the slot its position
 * gives it. Inserting, removing or reordering any declaration shifts every later slot, and calls
 * would then reach a different native method without any error. Connect-style settings come in
 * plain forms and per-primitive-type forms, the latter keyed by TPolygonConnectPrimitiveType.
 */
using Basic;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it an IUnknown-only
    /// vtable with no IDispatch late binding. The Guid is the interface ID requested through
    /// QueryInterface when an object is cast to this type, so it must match the ID the COM object
    /// answers to or the cast fails.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2FE4A039-9579-4FD8-A64C-2034B51D64F5")]
    public interface IPCB_PolygonConnectStyleRule : IPCB_Rule, IPCB_Primitive
    {

        /// <summary>
        /// Interface marshaling wraps the returned COM pointer in a runtime callable wrapper typed
        /// as IPCB_Board, and every interface-valued result below follows the same pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();

        TObjectId GetState_ObjectID();

        /// <summary>
        /// The layer is exposed here as TV6_Layer and separately as TV7_Layer through
        /// SetState_V7Layer and GetState_V7Layer, and each pair has its own slots.
        /// </summary>
        TV6_Layer GetState_Layer();

        /// <summary>
        /// UnmanagedType.I1 carries the bool as one byte instead of the default four-byte Win32
        /// BOOL. Without it the marshaler would use the wrong width, so every bool result and bool
        /// parameter in this interface keeps the attribute.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();

        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();

        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);

        /// <summary>
        /// The index is passed straight through as an int with no range check on the managed side,
        /// so its valid range is whatever the COM object accepts.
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
        /// Unlike the flag pairs above, this flag has only a getter in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();

        /// <summary>
        /// Passes the given wrapper to the callee as its underlying IPCB_Board COM pointer.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

        void SetState_Layer(TV6_Layer argLayer);

        /// <summary>
        /// Strings without a MarshalAs attribute use default COM string marshaling as BSTRs. A
        /// returned BSTR is copied into a managed string, and the marshaler then frees the native
        /// copy.
        /// </summary>
        string GetState_ObjectIDString();

        string GetState_Identifier();

        string GetState_DescriptorString();

        string GetState_DetailString();

        string GetState_UniqueId();

        string GetState_Handle();

        /// <summary>
        /// [In] marshals the string one way only, from caller to callee, so managed code does not
        /// see any change the callee makes to it.
        /// </summary>
        void SetState_UniqueID([In] string argValue);

        /// <summary>
        /// The index is a ushort, so its values run from 0 to 65535.
        /// </summary>
        ushort GetState_Index();

        void SetState_Index(ushort argIndex);

        int GetState_UnionIndex();

        void SetState_UnionIndex(int argValue);

        /// <summary>
        /// These relief and expansion getters sit in the earlier block of the vtable. The similarly
        /// named rule-specific relief getters further down occupy different slots.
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
        /// Returns a pointer-sized IntPtr, four or eight bytes depending on process bitness, which
        /// managed code receives only as an opaque number.
        /// </summary>
        System.IntPtr I_ObjectAddress();

        /// <summary>
        /// TCoordRect comes back by value, so its field layout must match the native structure
        /// exactly.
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

        void FlipXY(int argxis, TMirrorOperation argMirrOp);

        void Mirror(int argxis, TMirrorOperation argMirrOp);

        void SwapLayerPairs();

        void GraphicallyInvalidate();

        void BeginModify();

        void EndModify();

        void CancelModify();

        /// <summary>
        /// A StringBuilder marshaled as LPWStr hands the callee a UTF-16 buffer sized by the
        /// builder's capacity, and the text written into it is copied back after the call. The
        /// caller must therefore set a large enough capacity before calling.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
            
        /// <summary>
        /// The new keyword marks this member as hiding one of the same signature in a base
        /// interface. Calls through a reference typed as this interface reach this slot, while
        /// calls through a base type use the base declaration.
        /// </summary>
        new int RequiredParamterSpace();

        void SetState_V7Layer(TV7_Layer argL);

        TV7_Layer GetState_V7Layer();

        TCoordRect BoundingRectangleChildren();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();

        /// <summary>
        /// The eight arguments are passed positionally with these exact types: a one-byte bool, a
        /// uint, a float, two ints and three floats. The list must keep this order and these types
        /// to match the callee's parameter layout.
        /// </summary>
        void SetState_Preview(
			[MarshalAs(UnmanagedType.I1)] bool argEnable,
			uint argColor,
			float argOpacity,
			int argz,
			int argHeight,
			float argsx, float argsy, float argSZ);

        /// <summary>
        /// From here the rule getters also carry new. Through a reference typed
        /// IPCB_PolygonConnectStyleRule, these hiding versions are the ones called, and they reach
        /// this interface's own slots.
        /// </summary>
        new string GetState_Scope1Expression();

        new string GetState_Scope2Expression();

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

        /// <summary>
        /// The setters in this block are declared without new, unlike the getters they pair with.
        /// </summary>
        void SetState_Scope1Expression([In] string argValue);

        void SetState_Scope2Expression([In] string argValue);

        void SetState_RuleKind(TRuleKind argValue);

        void SetState_NetScope(TNetScope argValue);

        void SetState_LayerKind(TRuleLayerKind argValue);

        /// <summary>
        /// Comment and Name take their string without [In]. A by-value string parameter is
        /// marshaled in only by default, so the effect matches the scope setters above.
        /// </summary>
        void SetState_Comment(string argValue);

        void SetState_Name(string argValue);

        void SetState_DRCEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_IsAdvanced([MarshalAs(UnmanagedType.I1)] bool argValue);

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
        /// ActualCheck is declared twice. This form returns the violation as an interface, and the
        /// next form takes an IInterfaceList and returns a bool. C# picks between them by argument
        /// count, and each overload is its own slot in the order written, so swapping them would
        /// swap which native method each call reaches.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Violation ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ActualCheck(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, 
            [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, 
            [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argViolations);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsUnary();

        /// <summary>
        /// The suffix is needed because Export_ToParameters with the same parameter list is already
        /// declared above, and an interface cannot declare one signature twice. The native method
        /// reached is fixed by this slot's position, not by the name.
        /// </summary>
        new void Export_ToParameters_IPCB_Rule([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);

        new string GetWhatsThisHelpString();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsValid();

        /// <summary>
        /// The connect-style rule's own members start here, and in the vtable they follow every
        /// slot declared above.
        /// </summary>
        TPlaneConnectStyle GetState_ConnectStyle();

        /// <summary>
        /// The suffix avoids a clash with the parameterless GetState_ReliefConductorWidth declared
        /// earlier, and the two are separate slots.
        /// </summary>
        int GetState_ReliefConductorWidth_IPCB_PolygonConnectStyleRule();

        int GetState_ReliefEntries_IPCB_PolygonConnectStyleRule();

        TPolygonReliefAngle GetState_PolygonReliefAngle();

        void SetState_ConnectStyle(TPlaneConnectStyle argValue);

        /// <summary>
        /// The setter keeps the plain name because no SetState_ReliefConductorWidth(int) appears
        /// earlier in the interface.
        /// </summary>
        void SetState_ReliefConductorWidth(int argValue);

        void SetState_ReliefEntries(int argValue);

        void SetState_PolygonReliefAngle(TPolygonReliefAngle argValue);

        /// <summary>
        /// This getter is suffixed for the same reason as the conductor width getter: a
        /// parameterless GetState_ReliefAirGap is already declared earlier.
        /// </summary>
        int GetState_ReliefAirGap_IPCB_PolygonConnectStyleRule();

        void SetState_ReliefAirGap(int argValue);

        /// <summary>
        /// No setter for this flag appears in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SamePadAndViaParams();

        /// <summary>
        /// The ByType members mirror the plain getters and setters but add a
        /// TPolygonConnectPrimitiveType argument, which is passed through unchanged. The plain
        /// forms take no type argument.
        /// </summary>
        TPlaneConnectStyle GetState_ConnectStyleByType(TPolygonConnectPrimitiveType argPrimitiveType);

        int GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType argPrimitiveType);

        int GetState_ReliefEntriesByType(TPolygonConnectPrimitiveType argPrimitiveType);

        TPolygonReliefAngle GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType argPrimitiveType);

        int GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType argPrimitiveType);

		void SetState_ConnectStyleByType(TPolygonConnectPrimitiveType argPrimitiveType, TPlaneConnectStyle argValue);

        void SetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType argPrimitiveType, int argValue);

        void SetState_ReliefEntriesByType(TPolygonConnectPrimitiveType argPrimitiveType, int argValue);

        void SetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType argPrimitiveType, TPolygonReliefAngle argValue);

        void SetState_ReliefAirGapByType(TPolygonConnectPrimitiveType argPrimitiveType, int argValue);

        /// <summary>
        /// MinDistance is an int and EnableMinDistance is a one-byte bool. Each has a plain form, a
        /// ByType form and a per-type overload below.
        /// </summary>
        int GetState_MinDistance();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableMinDistance();

        void SetState_MinDistance(int argValue);

        void SetState_EnableMinDistance([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_MinDistanceByType(TPolygonConnectPrimitiveType argPrimitiveType);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableMinDistanceByType(TPolygonConnectPrimitiveType argPrimitiveType);

        void SetState_MinDistanceByType(TPolygonConnectPrimitiveType argPrimitiveType, int argValue);

        void SetState_EnableMinDistanceByType(TPolygonConnectPrimitiveType argPrimitiveType, [MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// ConductorByPadEdge comes in three pairs: plain, ByType, and a per-type overload that
		/// reuses the plain name. C# resolves the overload by argument list. The ByType and
		/// overloaded forms have identical parameter types but occupy different slots, so which
		/// native method runs depends on which name the caller uses.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ConductorByPadEdge();

        void SetState_ConductorByPadEdge([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ConductorByPadEdgeByType(TPolygonConnectPrimitiveType argPrimitiveType);

        void SetState_ConductorByPadEdgeByType(TPolygonConnectPrimitiveType argPrimitiveType, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This overload of the plain getter takes a primitive type, and the MinDistance and
        /// EnableMinDistance overloads below follow the same pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
		bool GetState_ConductorByPadEdge(TPolygonConnectPrimitiveType argPrimitiveType);

		void SetState_ConductorByPadEdge(TPolygonConnectPrimitiveType argPrimitiveType, [MarshalAs(UnmanagedType.I1)] bool argValue);

		int GetState_MinDistance(TPolygonConnectPrimitiveType argPrimitiveType);

		void SetState_MinDistance(TPolygonConnectPrimitiveType argPrimitiveType, int argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_EnableMinDistance(TPolygonConnectPrimitiveType argPrimitiveType);

		void SetState_EnableMinDistance(TPolygonConnectPrimitiveType argPrimitiveType, [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
