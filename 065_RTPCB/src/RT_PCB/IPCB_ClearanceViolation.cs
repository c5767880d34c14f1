/*
 * Declares the COM contract through which managed code reads and changes a native
 * clearance-violation object. It covers the object's board, layer and many on/off state flags, and
 * its links to a net, component, polygon, coordinate and dimension. It also covers moves,
 * rotations, mirroring and bounding rectangles, plus the violation's rule, primitives, violation
 * points, rule value and waiver data. Every call goes through a native vtable whose slot order is
 * this declaration order. The marshaling attributes fix the byte layout that each argument and
 * result must have on the native side.
 */
using System;
using System.Text;
using Basic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace RT_PCB
{
    /// <summary>
    /// The Guid is the interface ID that QueryInterface receives when a native object is cast to
    /// this interface, so changing it makes that cast fail. InterfaceIsIUnknown gives an
    /// early-bound vtable with no IDispatch, so late-bound or scripted calls cannot reach these
    /// members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AF8B73F3-B3E0-4649-B04B-A49CA325DA20")]

    public interface IPCB_ClearanceViolation : IPCB_Violation, IPCB_Primitive
    {
        /// <summary>
        /// Without PreserveSig, each method is treated as returning an HRESULT, with the declared
        /// result as a hidden out value, so a failing HRESULT surfaces as an exception. Interface
        /// marshaling wraps the returned COM pointer in a runtime callable wrapper, and a null
        /// pointer comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();

        /// <summary>
        /// Enum-typed results and arguments cross by value as their underlying integer, so the
        /// enum's size must match the native type.
        /// </summary>
        TObjectId GetState_ObjectID();

        TV6_Layer GetState_Layer();

        /// <summary>
        /// I1 passes the bool as one byte, where the COM default would be a two-byte VARIANT_BOOL.
        /// Every bool here carries the same attribute so the native side reads and writes exactly
        /// one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();

        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();

        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);

        /// <summary>
        /// argIndex picks one of several selection-memory entries, and this side applies no range
        /// check before passing it on.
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

        /// <summary>
        /// A null argBoard is passed as a null interface pointer; no managed-side check happens
        /// first.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

        void SetState_Layer(TV6_Layer argLayer);

        /// <summary>
        /// String results arrive as BSTRs, which the runtime turns into managed strings and then
        /// frees.
        /// </summary>
        string GetState_ObjectIDString();

        string GetState_Identifier();

        string GetState_DescriptorString();

        string GetState_DetailString();

        string GetState_UniqueId();

        string GetState_Handle();

        /// <summary>
        /// [In] sends the string to native code without copying any change back.
        /// </summary>
        void SetState_UniqueID([In] string argValue);

        /// <summary>
        /// The index is 16-bit unsigned, so only 0 to 65535 can be stored or read through these two
        /// members.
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
        /// The result is a raw pointer-sized address: 8 bytes in a 64-bit process and 4 in a 32-bit
        /// one. The garbage collector does not track it.
        /// </summary>
        nint I_ObjectAddress();

        /// <summary>
        /// TCoordRect results are returned by value through the hidden out slot, so the caller gets
        /// a copy.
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

        /// <summary>
        /// The angle crosses as an 8-byte double; an int here would shift the argument layout.
        /// </summary>
        void RotateBy(double argngle);

        void FlipXY(int argxis, TMirrorOperation argMirrOp);

        void Mirror(int argxis, TMirrorOperation argMirrOp);

        void SwapLayerPairs();

        void GraphicallyInvalidate();

        void BeginModify();

        void EndModify();

        void CancelModify();

        /// <summary>
        /// The runtime passes a wide-character buffer sized from the StringBuilder's capacity and
        /// copies the written text back. The capacity must therefore be set large enough before the
        /// call.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        int RequiredParamterSpace();

        void SetState_V7Layer(TV7_Layer argL);

        TV7_Layer GetState_V7Layer();

        TCoordRect BoundingRectangleChildren();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();

        /// <summary>
        /// The eight arguments mix one byte-sized bool, a 32-bit uint, ints and 32-bit floats. Each
        /// type and position must match the native signature exactly, or later values are read from
        /// the wrong place.
        /// </summary>
        void SetState_Preview(
        [MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight,
        float argsx, float argsy, float argSZ);

        string GetState_Name();

        /// <summary>
        /// The rule and both primitives come back typed only as IPCB_Primitive. Casting to a more
        /// specific interface performs a QueryInterface and fails if the object lacks it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Rule();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Primitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Primitive2();

        string GetState_Description();

        /// <summary>
        /// These two sub-polygon indices are plain 32-bit ints, read and written independently.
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

        /// <summary>
        /// The waived-info getter and setter exchange a COM pointer, and [In] on the setter means
        /// no pointer is written back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo GetState_WaivedInfo();

        void SetState_WaivedInfo([In][MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argValue);

        void SetState_Description([In] string argValue);

        /// <summary>
        /// The involved-primitive members act as a native indexed collection: add appends, the
        /// count bounds the index passed to GetState_InvolvedPrimitiveItem, and clear empties it.
        /// </summary>
        void AddInvolvedPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        int InvolvedPrimitivesCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_InvolvedPrimitiveItem(int argIndex);

        void InvolvedPrimitivesClear();

        /// <summary>
        /// Each violation point is a TCoordPoint struct copied by value in both directions.
        /// </summary>
        TCoordPoint GetState_ViolationPt1();

        TCoordPoint GetState_ViolationPt2();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHoleClearanceViolation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ValueIsIntit();

        /// <summary>
        /// The rule value is a 32-bit int, so it is limited to the int range.
        /// </summary>
        int GetState_RuleValue();

        void SetState_ViolationPt1([In] TCoordPoint argValue);

        void SetState_ViolationPt2([In] TCoordPoint argValue);

        void SetState_IsHoleClearanceViolation([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ValueIsIntit([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_RuleValue([In] int argValue);
    }
}
