/*
 * Declares the COM contract through which managed code drives a minimum-width stub violation
 * object, usable both as a violation and as a board primitive. The interface is IUnknown-based, so
 * the runtime builds its vtable from the members declared here in written order; adding, removing
 * or reordering any member shifts every later slot and sends calls to the wrong function. Most
 * members are GetState_/SetState_ accessors for flags, layer, owners and identifiers, followed by
 * geometry, editing, export and violation-detail calls. Booleans cross as single bytes and
 * interface results arrive as COM pointers wrapped by the runtime.
 */
using Basic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB
{
#nullable enable
    /// <summary>
    /// This IID is what QueryInterface is asked for when a COM object is cast to this interface; it
    /// must match the implementing side exactly, or the cast fails with InvalidCastException.
    /// </summary>
    [Guid("73D71380-3892-4FD0-96C0-E20A89E75223")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IPCB_MinWidthStubViolation_Base : IPCB_Violation, IPCB_Primitive
    {
        /// <summary>
        /// The returned COM pointer is wrapped in a runtime callable wrapper; the ? annotation
        /// records that it may be null, so check before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board? GetState_Board();

        TObjectId GetState_ObjectID();

        TV6_Layer GetState_Layer();

        /// <summary>
        /// UnmanagedType.I1 makes the bool cross as one byte instead of the default four-byte Win32
        /// BOOL; the same attribute on every other bool result and argument must stay, or values
        /// are read with the wrong width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();

        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();

        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);

        /// <summary>
        /// This flag takes an index as well, so one object holds a separate value per index; the
        /// valid index range is not checked on the managed side.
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
        /// This flag has a getter only; no matching setter is declared in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();

        /// <summary>
        /// The board crosses as a COM interface pointer; the parameter is annotated non-null,
        /// unlike the value GetState_Board may return.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

        void SetState_Layer(TV6_Layer argLayer);

        /// <summary>
        /// Strings returned here, and [In] string arguments such as in SetState_UniqueID, use the
        /// default COM interface marshalling as BSTR; the runtime copies a returned BSTR into a
        /// managed string and frees it.
        /// </summary>
        string GetState_ObjectIDString();

        string GetState_Identifier();

        string GetState_DescriptorString();

        string GetState_DetailString();

        string GetState_UniqueId();

        string GetState_Handle();

        void SetState_UniqueID([In] string argValue);

        /// <summary>
        /// Index is a 16-bit unsigned value, so it holds only 0 to 65535; UnionIndex below is a
        /// full 32-bit int with the wider range.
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
        /// Each of these owner lookups may return null per its annotation, so test the result
        /// before calling through it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Net? GetState_Net();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Component? GetState_Component();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Polygon? GetState_Polygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Coordinate? GetState_Coordinate();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Dimension? GetState_Dimension();

        TViewableObjectID GetState_ViewableObjectID();

        void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);

        void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);

        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);

        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);

        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);

        /// <summary>
        /// The address comes back as nint, four bytes in a 32-bit process and eight in a 64-bit
        /// one.
        /// </summary>
        nint I_ObjectAddress();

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
        /// The rotation amount is passed as an eight-byte double, unlike the 32-bit int coordinates
        /// of the move calls.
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
        /// The StringBuilder is marshalled as a caller-allocated UTF-16 buffer sized by its
        /// Capacity; the callee writes into it and the text is copied back after the call, so
        /// Capacity must be large enough beforehand.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        int RequiredParamterSpace();

        /// <summary>
        /// Renaming a member here does not change which function it reaches, since binding is by
        /// vtable slot; only its position among the declarations matters.
        /// </summary>
        void SetState_V7Layer(TV7_Layer argL);

        TV7_Layer GetState_V7Layer();

        TCoordRect BoundingRectangleChildren();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive? Replicate();

        /// <summary>
        /// The eight arguments go in this exact order: a one-byte bool, a 32-bit unsigned color, a
        /// float, two ints and three floats; swapping two of the same type still compiles but
        /// passes each value to the wrong parameter.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);

        string GetState_Name();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive? GetState_Rule();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive? GetState_Primitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive? GetState_Primitive2();

        string GetState_Description();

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
        /// Unlike most results here, this one is annotated non-null, but nullable annotations are
        /// not enforced at run time, so a null pointer from the COM side still arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo GetState_WaivedInfo();

        /// <summary>
        /// [In] marks the interface pointer as passed into the call only; nothing is copied back to
        /// the caller's variable.
        /// </summary>
        void SetState_WaivedInfo([In][MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argValue);

        void SetState_Description([In] string argValue);

        void AddInvolvedPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        int InvolvedPrimitivesCount();

        /// <summary>
        /// Item access pairs with InvolvedPrimitivesCount; the index is forwarded through the
        /// vtable without a managed range check, so any bound check happens on the implementing
        /// side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_InvolvedPrimitiveItem(int argIndex);

        void InvolvedPrimitivesClear();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive? GetState_HelperPrim();

        void SetState_HelperPrim([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argValue);
    }
}
