/*
 * Declares a COM-visible, IUnknown-based interface through which managed code calls a
 * clearance-constraint rule object across the COM boundary. Because an IUnknown interface is laid
 * out as a vtable, each method's position in declaration order is its slot number. So the
 * primitive, rule and clearance-constraint members are declared again here, in sections, to fill
 * the slots that come before the additions at the end. Calls pass straight through the marshaler:
 * booleans travel as single bytes, interface arguments as COM pointers, and strings as wide or
 * BSTR text as each attribute says. The interface holds no state of its own.
 */
using System.Runtime.InteropServices;
using RT_PCB;
using Basic;
using rt_basic;
using System;
using System.Text;

namespace PCBInterfaces
{
    /// <summary>
    /// The GUID is the interface ID that QueryInterface answers to. Together with the member order
    /// it forms the binary contract: reordering, inserting or removing any member shifts every
    /// later slot and sends calls to the wrong native method.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("01C16762-6619-4581-905D-9081BD09F378")]
    public interface IPCB_ClearanceConstraint2 : IPCB_ClearanceConstraint, IPCB_Rule, IPCB_Primitive
    {
        // IPCB_Primitive
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();

        TObjectId GetState_ObjectID();

        TV6_Layer GetState_Layer();

        /// <summary>
        /// UnmanagedType.I1 makes the result a single byte, matching a one-byte native boolean.
        /// Without it, COM interop would marshal bool as a wider type and read bytes the callee
        /// never wrote. The same attribute appears on every bool result and argument in this
        /// interface for the same reason.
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

        /// <summary>
        /// The board is passed as a COM interface pointer obtained for IPCB_Board; a null argument
        /// goes across as a null pointer.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

        void SetState_Layer(TV6_Layer argLayer);

        string GetState_ObjectIDString();

        string GetState_Identifier();

        string GetState_DescriptorString();

        string GetState_DetailString();

        string GetState_UniqueId();

        string GetState_Handle();
        /// <summary>
        /// [In] marks the string as one-way: anything the callee writes into the marshaled buffer
        /// is not copied back to the caller's string.
        /// </summary>
        void SetState_UniqueID([In] string argValue);

        /// <summary>
        /// The index is an unsigned 16-bit value, so it ranges from 0 to 65535. A larger int must
        /// be narrowed by the caller before the call.
        /// </summary>
        ushort GetState_Index();
        void SetState_Index(ushort argIndex);

        int GetState_UnionIndex();
        void SetState_UnionIndex(int argValue);

        // power plane properties
        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();

        int GetState_ReliefConductorWidth();
        int GetState_ReliefEntries();
        int GetState_ReliefAirGap();
        int GetState_PasteMaskExpansion();
        int GetState_SolderMaskExpansion();
        int GetState_PowerPlaneClearance();
        int GetState_PowerPlaneReliefExpansion();

        /// <summary>
        /// The returned pointer is wrapped in a runtime callable wrapper for the managed caller. A
        /// null pointer comes back as null, so callers check before use when the primitive has no
        /// net.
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

        /// <summary>
        /// The address comes back as a raw IntPtr. The marshaler does no reference counting or
        /// lifetime tracking on it, so it stays meaningful only while the object it points to is
        /// alive.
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
        /// A StringBuilder marshaled as LPWStr lets the callee write wide characters into a buffer
        /// the caller allocates. The callee cannot grow that buffer, so the builder's capacity must
        /// be large enough before the call.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
        int RequiredParamterSpace();

        void SetState_V7Layer(TV7_Layer argL);
        TV7_Layer GetState_V7Layer();
        TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);

        /// <summary>
        /// From here to IsValid the declarations restate the rule-level members. They sit after the
        /// primitive block and before the clearance-constraint block, and that position fixes their
        /// slot numbers.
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
        /// <summary>
        /// Enum arguments such as this one cross the boundary as their underlying integer values.
        /// Reordering the enum's members on either side changes the meaning of the numbers
        /// exchanged.
        /// </summary>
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
        /// The two ActualCheck overloads are two separate vtable slots. C# picks one by argument
        /// types at compile time, but COM sees only the slot. Swapping their declarations would
        /// therefore swap which native method each overload reaches.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Violation ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
        /// <summary>
        /// This overload returns a byte-sized boolean and takes a list argument. It is a different
        /// slot from the one above it, not a variant of it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argViolations);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsUnary();
        /// <summary>
        /// A C# interface cannot declare two methods with the same signature. The export that takes
        /// the same StringBuilder argument as Export_ToParameters therefore carries a distinct
        /// name, and it maps to its own slot.
        /// </summary>
        void Export_ToParameters_IPCB_Rule([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
        string GetWhatsThisHelpString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();

        // IPCB_ClearanceConstraint
        int GetState_Gap();
        void SetState_Gap(int argValue);

        /// <summary>
        /// Both primitives are passed as COM interface pointers, and the answer returns as a single
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitivesViolate([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        TClearanceConstraintMode GetState_Mode();

        /// <summary>
        /// SetClearance has two overloads, one taking primitives and one taking clearance IDs. Each
        /// is a separate slot, so the argument types chosen at the call site decide which native
        /// method runs.
        /// </summary>
        void SetClearance([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, int argValue);

        void SetClearance(TObjectClearanceId argObj1, TObjectClearanceId argObj2, int argValue);

        /// <summary>
        /// GetClearance mirrors the SetClearance pair in the same order, primitives first, then
        /// IDs, keeping the get and set slots interleaved exactly as declared.
        /// </summary>
        int GetClearance([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
        int GetClearance(TObjectClearanceId argP1, TObjectClearanceId argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnorePadToPad();
        void SetState_IgnorePadToPad([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMatrix();
        void SetState_IsMatrix([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// MaxGap and MinGap are declared interleaved: MaxGap(), MinGap(), MaxGap(primitive),
        /// MinGap(primitive), MaxGap(object ID). These are five slots in that exact sequence, so
        /// grouping the overloads by name would misroute four of them.
        /// </summary>
        int MaxGap();
        int MinGap();
        int MaxGap([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrim);
        int MinGap([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrim);
        int MaxGap(TObjectId argObjId);
        /// <summary>
        /// The two GetClearance_IPCB_ClearanceConstraint2 overloads are distinct slots that follow
        /// the MaxGap and MinGap block. The second adds a TV7_Layer argument passed by value after
        /// the two primitives.
        /// </summary>
        int GetClearance_IPCB_ClearanceConstraint2(TObjectClearanceId argObj, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);

        int GetClearance_IPCB_ClearanceConstraint2([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, [In] TV7_Layer argLayer);
        
        void SetDefaultClearanceValues();

        /// <summary>
        /// The result is returned as a BSTR that the callee allocates. The marshaler copies it into
        /// a managed string and frees the BSTR, so the caller has nothing to release.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameterString();

        /// <summary>
        /// The marshaler allocates a BSTR for the argument and frees it when the call returns. The
        /// callee must copy the text if it needs it after returning.
        /// </summary>
        void ImportFromParameterString([In, MarshalAs(UnmanagedType.BStr)] string argParameterString);
    }
}
