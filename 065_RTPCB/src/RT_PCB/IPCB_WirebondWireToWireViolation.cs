/*
 * Defines the COM vtable contract through which managed code drives a wire-to-wire wirebond
 * clearance violation held by native code. Because the interface is IUnknown-based, the runtime
 * builds its vtable from the members declared here in order and ignores the members of the C# base
 * interface. For that reason each inherited group (object, primitive, rule, violation and
 * clearance violation) is declared again here in sequence. Booleans cross as single bytes, object
 * references as interface pointers, and strings as BSTRs by default.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Basic;


namespace RT_PCB
{
    /// <summary>
    /// The Guid is the interface ID that QueryInterface matches on the native object; changing it
    /// makes a cast from the native object to this interface fail.
    /// </summary>
    [ComVisible(true), Guid("83BCE205-DCFC-4F6A-992B-D516A278F368")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_WirebondWireToWireViolation : IPCB_ClearanceViolation
    {
        #region From ICOMObject
        /// <summary>
        /// Slots begin right after the three IUnknown methods, so this first group must stay first
        /// and keep this order to line up with the native vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        TObjectId GetState_ObjectID();
        TV6_Layer GetState_Layer();
        #endregion
        #region From IPCB_Primitive
        /// <summary>
        /// I1 marshals the result as a one-byte value where nonzero means true; without it the
        /// marshaller expects a four-byte Win32 BOOL, which does not match a one-byte native
        /// boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// argIndex is passed through unchanged as a 32-bit integer, and nothing on the managed
        /// side checks its range.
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

        #region Other functions
        /// <summary>
        /// Further primitive members continue the same slot sequence; inserting a member anywhere
        /// here shifts every later slot, including all violation members below, so calls would
        /// reach the wrong native methods.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void SetState_Layer(TV6_Layer argLayer);
        /// <summary>
        /// Each string result arrives as a BSTR that the marshaller copies into a managed string
        /// and then frees.
        /// </summary>
        string GetState_ObjectIDString();
        string GetState_Identifier();
        string GetState_DescriptorString();
        string GetState_DetailString();
        string GetState_UniqueId();
        string GetState_Handle();
        /// <summary>
        /// [In] makes the string one-way, so any change the callee makes is not copied back.
        /// </summary>
        void SetState_UniqueID([In] string argValue);
        /// <summary>
        /// The index is a 16-bit unsigned value from 0 to 65535; an unchecked cast from a larger
        /// int wraps around, so 70000 would arrive as 4464.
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
        /// The native address comes back as a bare IntPtr, and the runtime does not tie the
        /// object's lifetime to it, so it stays meaningful only while the native object exists.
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
        /// The StringBuilder is passed as a writable wide-character buffer, and the text is copied
        /// back into it after the call; its capacity must be large enough beforehand because the
        /// callee cannot grow it.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
        int RequiredParamterSpace();
        void SetState_V7Layer(TV7_Layer argL);
        TV7_Layer GetState_V7Layer();
        TCoordRect BoundingRectangleChildren();
        /// <summary>
        /// The copy comes back typed as the base primitive interface, so getting the violation
        /// interface again needs a cast, which performs a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        /// <summary>
        /// All arguments go by value in declared order; argColor is a 32-bit unsigned value and the
        /// float arguments are single precision, so each type must match the native signature
        /// exactly.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);

        #endregion
        #endregion
        /// <summary>
        /// This member sits between the primitive and rule groups and takes the slot after
        /// SetState_Preview; moving it into another region renumbers every slot after it.
        /// </summary>
        string GetState_Name();
        #region From IPCB_Rule
        /// <summary>
        /// The rule is returned typed as a primitive interface pointer, not as a dedicated rule
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Rule();
        #endregion
        #region From IPCB_Violation
        /// <summary>
        /// A null native interface pointer arrives in managed code as null, so each primitive
        /// result should be checked before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Primitive2();
        string GetState_Description();
        /// <summary>
        /// The getters for both sub-polygon indexes come before both setters; the native vtable
        /// must share this get, get, set, set order.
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
        void SetState_WaivedInfo([In, MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argValue);
        void SetState_Description([In] string argValue);
        /// <summary>
        /// Together with the count, item getter and clear below, this forms an indexed list: a
        /// caller reads InvolvedPrimitivesCount and then asks for items from 0 upward, with no
        /// bounds check on the managed side.
        /// </summary>
        void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        int InvolvedPrimitivesCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_InvolvedPrimitiveItem(int argIndex);
        void InvolvedPrimitivesClear();
        TCoordPoint GetState_ViolationPt1();
        TCoordPoint GetState_ViolationPt2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHoleClearanceViolation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ValueIsIntit();
        int GetState_RuleValue();
        /// <summary>
        /// The point structs go by value into native code; [In] keeps marshalling one-way.
        /// </summary>
        void SetState_ViolationPt1([In] TCoordPoint argValue);
        void SetState_ViolationPt2([In] TCoordPoint argValue);
        void SetState_IsHoleClearanceViolation([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ValueIsIntit([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_RuleValue([In] int argValue);
        /// <summary>
        /// The closest distance is a plain int read and written by value, in the same units as
        /// GetState_RuleValue if the native side compares them.
        /// </summary>
        int GetState_ActualClosestDistance();
        void SetState_ActualClosestDistance([In] int argValue);
        #endregion
        #region From IPCB_ClearanceViolation
        /// <summary>
        /// This is the last group, so these four 3D point accessors hold the final slots, and only
        /// members added after them leave the existing slot numbers intact.
        /// </summary>
        TCoordPoint3D GetProperty_ViolationPt3D1();
        void SetProperty_ViolationPt3D1([In] TCoordPoint3D argValue);
        TCoordPoint3D GetProperty_ViolationPt3D2();
        void SetProperty_ViolationPt3D2([In] TCoordPoint3D argValue);
        #endregion
    }
}
