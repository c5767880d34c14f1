/*
 * Declares the COM contract for a design-rule violation object, as seen through its IUnknown
 * vtable. The violation carries the same state accessors as a board primitive, plus the rule it
 * belongs to, two numbered primitives with sub-polygon indices, a description, waiver data and a
 * growable list of involved primitives. Most state is exposed as Get/Set pairs. Under default COM
 * interop each method returns an HRESULT natively, with the managed return value passed as a final
 * out parameter, so a failing HRESULT surfaces as a managed exception rather than a return value.
 */
using System;
using System.Text;
using RT_Parameters;
using RT_ParameterList;
using EDPInterfaces.RT_ParameterList;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// The Guid and the order of the methods below define the binary contract, since an
    /// IUnknown-based interface dispatches by vtable slot. Reordering, inserting or removing a
    /// member shifts every later slot, and native callers would then invoke the wrong method. COM
    /// interop does not lay out inherited IPCB_Primitive members in this interface's vtable, so
    /// only the members declared here, in this order, follow the three IUnknown slots.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FCB93D45-663D-42F6-9835-B498ED4B4896")]
    public interface IPCB_Violation : IPCB_Primitive
    {
        /// <summary>
        /// The board is marshaled as an interface pointer for IPCB_Board itself, not as IDispatch,
        /// so native code receives that exact interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Board GetState_Board ();

		TObjectId GetState_ObjectID ();

		TV6_Layer GetState_Layer ();

		/// <summary>
		/// Without UnmanagedType.I1 a bool would cross as a four-byte Win32 BOOL, while every flag
		/// in this interface crosses as a single byte on both the getter and the setter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Selected ();

		/// <summary>
		/// argb is marshaled as one byte, matching the getter's result, so a value written here and
		/// read back agree in size.
		/// </summary>
		void SetState_Selected ([MarshalAs(UnmanagedType.I1)] bool argb);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsPreRoute ();

		void SetState_IsPreRoute ([MarshalAs(UnmanagedType.I1)] bool argb);

		/// <summary>
		/// argIndex passes through as a plain 32-bit integer, and no range is enforced at this
		/// boundary. Bounds checking therefore rests with the implementing object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InSelectionMemory (int argIndex);

		void SetState_InSelectionMemory (int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PadCacheRobotFlag ();

		void SetState_PadCacheRobotFlag ([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();

        void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Each Enabled variant has its own getter and setter pair. The interface declares no link
        /// between them, so setting one is not stated to change another.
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

        /// <summary>
        /// Only a getter is declared for IsElectricalPrim, so callers cannot set it through this
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();

        /// <summary>
        /// SetState_Board and SetState_Layer complete the getters declared near the top. Their
        /// positions here, apart from those getters, are part of the vtable order.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

        void SetState_Layer(TV6_Layer argLayer);

        /// <summary>
        /// Strings without a MarshalAs attribute default to BSTR in COM interop, which is the same
        /// as the explicit BStr used by the sibling interfaces.
        /// </summary>
        string GetState_ObjectIDString();

        string GetState_Identifier();

        string GetState_DescriptorString();

        string GetState_DetailString();

        string GetState_UniqueId();

        string GetState_Handle();

        /// <summary>
        /// [In] marks the string as copied toward the callee only, so changes the callee makes are
        /// not reflected back.
        /// </summary>
        void SetState_UniqueID([In] string argValue);

        /// <summary>
        /// Index is a 16-bit unsigned value, limited to 0 through 65535, while UnionIndex below is
        /// a signed 32-bit int.
        /// </summary>
        ushort GetState_Index();

        void SetState_Index(ushort argIndex);

        int GetState_UnionIndex();

        void SetState_UnionIndex(int argValue);

        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();

        /// <summary>
        /// These relief, mask and plane values cross as raw 32-bit ints, and this interface fixes
        /// no unit for them.
        /// </summary>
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
        /// IntPtr is pointer-sized, 4 bytes in a 32-bit process and 8 in a 64-bit one, and it
        /// carries no COM reference count, unlike the interface returns.
        /// </summary>
        IntPtr I_ObjectAddress();

        /// <summary>
        /// Each bounding rectangle is returned by value as a TCoordRect struct through the hidden
        /// out parameter.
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
        /// A StringBuilder marshaled as LPWStr gives the callee a wide-character buffer sized from
        /// the builder's Capacity, and the text written there is copied back afterwards. The caller
        /// must therefore set a large enough capacity before the call.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        int RequiredParamterSpace();

        /// <summary>
        /// The V7 layer accessors use a different type, TV7_Layer, from the TV6_Layer accessors
        /// above. Both sets are reachable on the same object.
        /// </summary>
        void SetState_V7Layer(TV7_Layer argL);

        TV7_Layer GetState_V7Layer();

        TCoordRect BoundingRectangleChildren();

        /// <summary>
        /// Replicate returns the copy as IPCB_Primitive, so reaching the violation-specific members
        /// requires casting to IPCB_Violation, which performs a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();

        /// <summary>
        /// argEnable crosses as one byte, argColor as an unsigned 32-bit value, and the float
        /// arguments as 4-byte singles. The order of the arguments must match the native signature
        /// exactly.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);

        string GetState_Name();

        /// <summary>
        /// The rule comes back typed as IPCB_Primitive, not as a dedicated rule interface, so
        /// callers cast it to reach more specific members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Rule();

        /// <summary>
        /// Primitive1 and Primitive2 pair by number with GetSubPolyIndex1/2 and SetSubPolyIndex1/2
        /// below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Primitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Primitive2();

        string GetState_Description();

        int GetSubPolyIndex1();

        int GetSubPolyIndex2();

        void SetSubPolyIndex1(int argValue);

        void SetSubPolyIndex2(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundant();

        string GetState_ShortDescriptorString();

        /// <summary>
        /// The waiver state is reachable both as a flag through GetState_IsWaived and as a details
        /// object through GetState_WaivedInfo. No setter for the flag itself is declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsWaived();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo GetState_WaivedInfo();

        void SetState_WaivedInfo([In, MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argValue);

        void SetState_Description([In] string argValue);

        /// <summary>
        /// AddInvolvedPrimitive, InvolvedPrimitivesCount, GetState_InvolvedPrimitiveItem and
        /// InvolvedPrimitivesClear together form a list. The interface does not state the base of
        /// the index used by GetState_InvolvedPrimitiveItem.
        /// </summary>
        void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        int InvolvedPrimitivesCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_InvolvedPrimitiveItem(int argIndex);

        void InvolvedPrimitivesClear();
    }
}
