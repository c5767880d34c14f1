/*
 * Declares the early-bound COM contract for a dimension object on a board. Through it, callers
 * read and set the object's status flags, owning board, net, component, polygon and layer, and
 * query its bounds. They can also move, rotate, mirror and copy it, treat it as a group of child
 * primitives, and edit its text, arrow, extension-line and reference settings. Each call goes
 * through the vtable slot that the method's position in this declaration fixes, so member order is
 * the binary layout. Bools cross as single bytes, object arguments and results as interface
 * pointers, and plain strings by default COM string marshaling.
 */
using System;
using System.Runtime.InteropServices;
using PCBInterfaces;
using RT_PCB;
using Basic;

namespace PCBInterfaces
{
    /// <summary>
    /// The GUID is the identity asked for in QueryInterface. IUnknown-only means the interface has
    /// no IDispatch, so it can only be called early-bound through the vtable, never by name.
    /// </summary>
    [ComVisible(true), Guid("FE60863A-109E-47E5-AB7D-6A199E635E7D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Dimension2 : IPCB_Dimension, IPCB_Group, IPCB_Primitive
    {
        /// <summary>
        /// An interface-pointer result is wrapped in a runtime callable wrapper, and a null native
        /// pointer comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        TObjectId GetState_ObjectID();
        TV6_Layer GetState_Layer();
        /// <summary>
        /// Without I1, a bool in a COM interface marshals as a two-byte VARIANT_BOOL. Here it is
        /// one byte, where zero is false and any other value reads as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        /// <summary>
        /// By-value parameters are input-only anyway, so [In] only restates that the flag flows
        /// into the object.
        /// </summary>
        void SetState_Selected([In, MarshalAs(UnmanagedType.I1)] bool argb);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        void SetState_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// The flag is kept per slot, so the getter and the setter must be given the same argIndex
        /// to refer to the same entry.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(int argIndex);
        void SetState_InSelectionMemory(int argIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PadCacheRobotFlag();
        void SetState_PadCacheRobotFlag([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        void SetState_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Each Enabled variant is a separate getter/setter pair with its own slots, so reading
        /// Enabled_Direct is a different call from reading Enabled.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_Direct();
        void SetState_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vNet();
        void SetState_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vPolygon();
        void SetState_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vComponent();
        void SetState_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vCoordinate();
        void SetState_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vDimension();
        void SetState_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Used();
        void SetState_Used([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCError();
        void SetState_DRCError([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag1();
        void SetState_MiscFlag1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag2();
        void SetState_MiscFlag2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag3();
        void SetState_MiscFlag3([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();
        void SetState_EnableDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Moveable();
        void SetState_Moveable([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UserRouted();
        void SetState_UserRouted([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TearDrop();
        void SetState_TearDrop([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting();
        void SetState_IsTenting([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Top();
        void SetState_IsTenting_Top([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Bottom();
        void SetState_IsTenting_Bottom([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Top();
        void SetState_IsTestPoint_Top([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Bottom();
        void SetState_IsTestPoint_Bottom([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Top();
        void SetState_IsAssyTestPoint_Top([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Bottom();
        void SetState_IsAssyTestPoint_Bottom([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsKeepout();
        void SetState_IsKeepout([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowGlobalEdit();
        void SetState_AllowGlobalEdit([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PolygonOutline();
        void SetState_PolygonOutline([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InBoard();
        void SetState_InBoard([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPolygon();
        void SetState_InPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InComponent();
        void SetState_InComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InNet();
        void SetState_InNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InCoordinate();
        void SetState_InCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDimension();
        void SetState_InDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DrawAsPreview();
        void SetState_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This getter has no setter anywhere in the interface, and SetState_Board follows it
        /// directly. Getters and setters are therefore not strictly paired, and a setter cannot be
        /// inserted next to its getter without shifting every later slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void SetState_Layer(TV6_Layer argLayer);
        /// <summary>
        /// Without MarshalAs, a string result in a COM interface is taken as a BSTR: the marshaler
        /// copies it into a managed string and frees the native one.
        /// </summary>
        string GetState_ObjectIDString();
        string GetState_Identifier();
        string GetState_DescriptorString();
        string GetState_DetailString();
        string GetState_UniqueId();
        string GetState_Handle();
        void SetState_UniqueID([In] string argValue);
        /// <summary>
        /// The index is an unsigned 16-bit value (0 to 65535), while UnionIndex below is a signed
        /// 32-bit int, so the two cannot be swapped without changing the call's layout.
        /// </summary>
        ushort GetState_Index();
        void SetState_Index(ushort argIndex);
        int GetState_UnionIndex();
        void SetState_UnionIndex(int argValue);
        /// <summary>
        /// The plane-connect, relief, mask-expansion and clearance values are read-only in this
        /// interface; no setter for them is declared.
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
        void SetState_Net([In, MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        void SetState_Component([In, MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
        void SetState_Polygon([In, MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        void SetState_Coordinate([In, MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        void SetState_Dimension([In, MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
        /// <summary>
        /// nint is pointer-sized: 4 bytes in a 32-bit process, 8 in a 64-bit one. The value is a
        /// raw address, not an interface pointer, so the runtime does not count a reference on it.
        /// </summary>
        nint I_ObjectAddress();
        /// <summary>
        /// Each of the three rectangle queries returns a TCoordRect by value, so the caller gets
        /// its own copy of the struct rather than a live view.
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
        /// A StringBuilder parameter defaults to in/out. The marshaler passes a wide-character
        /// buffer sized to the builder's capacity and copies the text written into it back after
        /// the call, so the capacity must be set before calling.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
        int RequiredParamterSpace();
        /// <summary>
        /// The layer can be set and read either as TV6_Layer (through
        /// SetState_Layer/GetState_Layer) or as TV7_Layer here; each form has its own pair of
        /// slots.
        /// </summary>
        void SetState_V7Layer(TV7_Layer argL);
        TV7_Layer GetState_V7Layer();
        TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        /// <summary>
        /// The eight arguments are matched by position and type. The float parameters are 4-byte
        /// singles, so passing doubles or reordering them would misread the native stack.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
        int GetState_XLocation();
        int GetState_YLocation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitiveLock();
        /// <summary>
        /// The layer flags are per layer: SetState_LayerUsed stores a value for the TV6_Layer
        /// given, and this getter reads that same layer's value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerUsed(TV6_Layer argL);
        void SetState_XLocation(int argX);
        void SetState_YLocation(int argY);
        void SetState_PrimitiveLock([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_LayerUsed(TV6_Layer argL, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void FreePrimitives();
        /// <summary>
        /// Lookup takes a TObjectId filter, while GetPrimitiveCount takes a TObjectSet, so the two
        /// calls are filtered by different types.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetPrimitiveAt(int argI, TObjectId argObjectId);
        int GetPrimitiveCount(TObjectSet argObjectSet);
        /// <summary>
        /// This method takes no arguments and reports its outcome as a one-byte bool, like
        /// FastSetState_XSizeYSize after it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        void SetState_LayersUsedArray();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GroupIterator GroupIterator_Create();
        /// <summary>
        /// The iterator is passed by reference, so the callee can overwrite the caller's variable,
        /// for example with null, after the call.
        /// </summary>
        void GroupIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_GroupIterator argIterator);
        /// <summary>
        /// Both calls take the child as an interface pointer. The group itself is then walked with
        /// the iterator or with GetPrimitiveAt and GetPrimitiveCount.
        /// </summary>
        void AddPCBObject([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
        void RemovePCBObject([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
        /// <summary>
        /// This is a separate slot from Replicate; both return the copy as an IPCB_Primitive
        /// interface, not as IPCB_Dimension2.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive ReplicateWithChildren();
        /// <summary>
        /// The dimension getters run in a fixed order, and the setters from SetState_DimensionKind
        /// on repeat that order. The exception is GetState_References_Count, whose setter is
        /// declared only in IPCB_Dimension_SaveLoadParameters.
        /// </summary>
        TDimensionKind GetState_DimensionKind();
        int GetState_TextX();
        int GetState_TextY();
        int GetState_X1Location();
        int GetState_Y1Location();
        int GetState_Size();
        int GetState_LineWidth();
        int GetState_TextHeight();
        int GetState_TextWidth();
        int GetState_TextFont();
        int GetState_TextLineWidth();
        TDimensionTextPosition GetState_TextPosition();
        int GetState_TextGap();
        string GetState_TextFormat();
        TDimensionUnit GetState_TextDimensionUnit();
        int GetState_TextPrecision();
        string GetState_TextPrefix();
        string GetState_TextSuffix();
        /// <summary>
        /// The value is a 4-byte single, so it carries about seven significant digits.
        /// </summary>
        float GetState_TextValue();
        int GetState_ArrowSize();
        int GetState_ArrowLineWidth();
        int GetState_ArrowLength();
        TDimensionArrowPosition GetState_ArrowPosition();
        int GetState_ExtensionOffset();
        int GetState_ExtensionLineWidth();
        int GetState_ExtensionPickGap();
        TUnitStyle GetState_Style();
        /// <summary>
        /// Each reference comes back by value, so changing the returned TDimensionReference has no
        /// effect until it is written back with SetState_References at the same index.
        /// </summary>
        TDimensionReference GetState_References(int argI);
        int GetState_References_Count();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseTTFonts();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Bold();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Italic();
        string GetState_FontName();
        /// <summary>
        /// Setters mirror the getter block above, slot for slot, minus the reference-count setter.
        /// </summary>
        void SetState_DimensionKind(TDimensionKind argValue);
        void SetState_TextX(int argValue);
        void SetState_TextY(int argValue);
        void SetState_X1Location(int argValue);
        void SetState_Y1Location(int argValue);
        void SetState_Size(int argValue);
        void SetState_LineWidth(int argValue);
        void SetState_TextHeight(int argValue);
        void SetState_TextWidth(int argValue);
        void SetState_TextFont(int argValue);
        void SetState_TextLineWidth(int argValue);
        void SetState_TextPosition(TDimensionTextPosition argValue);
        void SetState_TextGap(int argValue);
        void SetState_TextFormat(string argValue);
        void SetState_TextDimensionUnit(TDimensionUnit argValue);
        void SetState_TextPrecision(int argValue);
        void SetState_TextPrefix(string argValue);
        void SetState_TextSuffix(string argValue);
        void SetState_TextValue(float argValue);
        void SetState_ArrowSize(int argValue);
        void SetState_ArrowLineWidth(int argValue);
        void SetState_ArrowLength(int argValue);
        void SetState_ArrowPosition(TDimensionArrowPosition argValue);
        void SetState_ExtensionOffset(int argValue);
        void SetState_ExtensionLineWidth(int argValue);
        void SetState_ExtensionPickGap(int argValue);
        void SetState_Style(TUnitStyle argValue);
        void SetState_References(int argI, TDimensionReference argValue);
        /// <summary>
        /// These bool parameters omit [In], but a by-value parameter is input-only by default, and
        /// I1 still makes each one a single byte.
        /// </summary>
        void SetState_UseTTFonts([MarshalAs(UnmanagedType.I1)] bool argUseTTFonts);
        void SetState_Bold([MarshalAs(UnmanagedType.I1)] bool argBold);
        void SetState_Italic([MarshalAs(UnmanagedType.I1)] bool argItalic);
        void SetState_FontName(string argFontName);
        void MoveTextByXY(int argX, int argY);
        void MoveTextToXY(int argX, int argY);
        /// <summary>
        /// The centre comes as two ints and the angle as a double, unlike RotateBy, which takes
        /// only the angle.
        /// </summary>
        void RotateAroundXY(int argX, int argY, double argngle);
        /// <summary>
        /// Adding, deleting by index and deleting the last entry all change the list that
        /// GetState_References_Count reports.
        /// </summary>
        void References_Add(TDimensionReference argr);
        void References_Delete(int argIndex);
        void References_DeleteLast();
        /// <summary>
        /// The result is an int position, found from a primitive and a starting index.
        /// </summary>
        int References_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP, int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool References_Validate();
        void ResetPrefixIfNeeded();
        /// <summary>
        /// This one-byte flag pairs with SetState_RebuildTTFPoly below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RebuildTTFPoly();
        void SetState_RebuildTTFPoly([In, MarshalAs(UnmanagedType.I1)] bool argNewValue);
        /// <summary>
        /// This is the last slot. New members have to be appended after it, because inserting them
        /// anywhere above would renumber every later slot.
        /// </summary>
        void State_ForceChange();
    }
}
