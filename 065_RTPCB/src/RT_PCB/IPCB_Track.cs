/*
 * Declares the IUnknown-based COM vtable through which managed code reads and edits one track
 * primitive. The long run of members marked new restates the IPCB_Primitive surface in full,
 * because a .NET-declared COM interface carries only the slots it declares itself. Those restated
 * slots come first, in declaration order, and the track's own endpoint, width, length and rotation
 * members follow them. Calls dispatch by slot position, so inserting, removing or reordering any
 * line shifts every later slot and misroutes calls to the native object.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("0C481AF6-283D-4D1C-B559-82C49DAA5EA3"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Track : IPCB_Primitive
    {
        /// <summary>
        /// Interface returns and parameters cross as COM interface pointers; a null native pointer
        /// arrives as a managed null, and passing null to a setter sends a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Board GetState_Board();

        new TObjectId GetState_ObjectID();

        new TV6_Layer GetState_Layer();

        /// <summary>
        /// Every bool in this interface is marshalled as I1, a single byte, instead of the two-byte
        /// VARIANT_BOOL default; dropping the attribute on any one of them changes both the value
        /// encoding and the size the native side reads or returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Selected();

        new void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsPreRoute();

        new void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);

        /// <summary>
        /// Selection memory is addressed by argIndex; the getter and setter take the same index,
        /// and no range check happens on this side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InSelectionMemory(int argIndex);

        new void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PadCacheRobotFlag();

        new void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Enabled();

        new void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Enabled and each Enabled_ variant are separate slot pairs; this interface does not
        /// combine them, so setting one changes nothing here about the others.
        /// </summary>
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
        /// The setters for Board and Layer sit here, far from their getters at the top; the split
        /// is part of the slot layout and must stay as declared.
        /// </summary>
        new void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

        new void SetState_Layer(TV6_Layer argLayer);

        /// <summary>
        /// These string members carry no MarshalAs, so COM interop applies its default and passes
        /// each as a BSTR; a returned BSTR is copied into a managed string and freed by the
        /// marshaller.
        /// </summary>
        new string GetState_ObjectIDString();

        new string GetState_Identifier();

        new string GetState_DescriptorString();

        new string GetState_DetailString();

        new string GetState_UniqueId();

        new string GetState_Handle();

        new void SetState_UniqueID([In] string argValue);

        /// <summary>
        /// The index is a 16-bit unsigned value, 0 to 65535; an int narrowed by an unchecked cast
        /// before SetState_Index wraps, so 70000 becomes 4464.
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
        /// Returns a raw pointer-sized value; the marshaller does not reference-count or release
        /// anything through it, so it conveys no ownership.
        /// </summary>
        new IntPtr I_ObjectAddress();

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

        new void RotateBy(Double argngle);

        new void FlipXY(int argxis, TMirrorOperation argMirrOp);

        new void Mirror(int argxis, TMirrorOperation argMirrOp);

        new void SwapLayerPairs();

        new void GraphicallyInvalidate();

        new void BeginModify();

        new void EndModify();

        new void CancelModify();

        /// <summary>
        /// The StringBuilder is marshalled as a wide-character buffer sized by its Capacity, so the
        /// caller must allocate room before the call; text the callee writes is copied back into
        /// the builder afterwards.
        /// </summary>
        new void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);

        new int RequiredParamterSpace();

        new void SetState_V7Layer(Basic.TV7_Layer argL);

        new Basic.TV7_Layer GetState_V7Layer();

        new Basic.TCoordRect BoundingRectangleChildren();

        /// <summary>
        /// The copy comes back typed as IPCB_Primitive, not IPCB_Track; casting it to IPCB_Track
        /// performs a QueryInterface on the native object and fails if that interface is not
        /// offered.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Primitive Replicate();

        /// <summary>
        /// Eight arguments are passed positionally: a one-byte enable flag, a 32-bit unsigned
        /// colour, a 4-byte float opacity, two ints, then three 4-byte floats; changing any
        /// parameter type changes the layout the native side reads.
        /// </summary>
        new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, Single argOpacity, int argz, int argHeight, Single argsx, Single argsy, Single argSZ);

        /// <summary>
        /// From here on, members are declared only on this interface and take the slots after the
        /// restated IPCB_Primitive ones; the getters for X1, Y1, X2, Y2 and Width all precede their
        /// setters, and that grouping is part of the layout.
        /// </summary>
        int GetState_X1();

        int GetState_Y1();

        int GetState_X2();

        int GetState_Y2();

        int GetState_Width();

        void SetState_X1(int argValue);

        void SetState_Y1(int argValue);

        void SetState_X2(int argValue);

        void SetState_Y2(int argValue);

        void SetState_Width(int argValue);

        /// <summary>
        /// Length has its own get/set slot pair; nothing on this side derives it from X1 to Y2 or
        /// keeps the two consistent.
        /// </summary>
        int GetState_Length();

        void SetState_Length(int argValue);

        /// <summary>
        /// Unlike RotateBy, which takes only an angle, this takes a pivot as two int coordinates
        /// followed by a double angle, in that order.
        /// </summary>
        void RotateAroundXY(int argX, int argY, Double argngle);
    }
}
