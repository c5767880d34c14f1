/*
 * Declares the COM interface through which managed code drives a native leader dimension object.
 * Calls go through an IUnknown-based vtable in the order the members are written, with no lookup
 * by name, so the declaration order is the binary contract. The members run from primitive state
 * flags, links to other objects and geometry operations, through operations on child primitives
 * and a group iterator, to dimension text, arrow, extension and reference settings. They end with
 * shape and dot settings and accessors that return sub-objects as IPCB_Text, IPCB_Arc and
 * IPCB_Track. Much state comes as GetState_/SetState_ pairs, and bools are marshaled as single
 * bytes.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB
{
    #region Interfaces

    /// <summary>
    /// The GUID is the identifier requested through QueryInterface, so it must stay fixed.
    /// InterfaceIsIUnknown makes every call an early-bound vtable call, with slots assigned in
    /// declaration order after the three IUnknown slots. Adding, removing or reordering any member
    /// here shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9f603bae-89c6-4d3d-b2d5-0168b113b974")]
    public interface IPCB_LeaderDimension : IPCB_Dimension, IPCB_Group, IPCB_Primitive
    {
        /// <summary>
        /// The runtime wraps an interface pointer returned by the native side. A null pointer
        /// arrives as null, so check results such as the board before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        
        TObjectId GetState_ObjectID();
        
        TV6_Layer GetState_Layer();
        
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as a single byte instead of the default four-byte
        /// Win32 BOOL; zero reads as false and any other value as true. Each bool marked I1 below
        /// follows the same rule. Dropping the attribute would make the runtime read or write four
        /// bytes and misread results.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        
        /// <summary>
        /// With I1 the setter sends one byte, 1 for true and 0 for false.
        /// </summary>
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
        
        /// <summary>
        /// This flag has a getter only; this interface gives no way to change it from managed code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();
        
        /// <summary>
        /// These setters sit apart from their getters. Only position matters for the binary layout,
        /// so moving them next to GetState_Board or GetState_Layer would break the slot numbering.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        
        void SetState_Layer(TV6_Layer argLayer);
        
        /// <summary>
        /// A string result without MarshalAs uses the COM interface default, a BSTR. The runtime
        /// copies it into a managed string and frees the native one, so the managed value does not
        /// change when the native object does.
        /// </summary>
        string GetState_ObjectIDString();
        
        string GetState_Identifier();
        
        string GetState_DescriptorString();
        
        string GetState_DetailString();
        
        string GetState_UniqueId();
        
        string GetState_Handle();
        
        /// <summary>
        /// The runtime allocates a temporary native string for the call and frees it once the call
        /// returns, so a callee that keeps the value must copy it.
        /// </summary>
        void SetState_UniqueID([In] string argValue);
        
        /// <summary>
        /// A ushort holds 0 to 65535. Casting a larger int wraps without error in an unchecked
        /// context, e.g. (ushort)65536 becomes 0 and (ushort)70000 becomes 4464, so range-check
        /// before calling SetState_Index.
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

        /// <summary>
        /// Passing null sends a null interface pointer. Otherwise the runtime passes a COM
        /// interface for the object, and a managed implementation is exposed through a COM callable
        /// wrapper.
        /// </summary>
        void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        
        void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
        
        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        
        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        
        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);

        /// <summary>
        /// nint is pointer-sized, 8 bytes in a 64-bit process and 4 in a 32-bit one. It is returned
        /// raw, with no wrapper or reference counting, so holding it does not keep the native
        /// object alive.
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
        
        /// <summary>
        /// Coordinates and offsets are 32-bit ints passed unchanged. Computing them in managed code
        /// can wrap silently in an unchecked context, e.g. int.MaxValue + 1 gives int.MinValue
        /// (-2147483648), and that is what the native side then receives.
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
        /// A StringBuilder marshaled as LPWStr gives the callee a native UTF-16 buffer sized from
        /// the builder's Capacity, and the runtime copies the text back after the call. Set
        /// Capacity large enough beforehand, because the callee can only fill the buffer it is
        /// handed.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
        
        int RequiredParamterSpace();
        
        void SetState_V7Layer(TV7_Layer argL);
        
        TV7_Layer GetState_V7Layer();

        TCoordRect BoundingRectangleChildren();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        
        /// <summary>
        /// The eight arguments pass by value in declaration order. The bool goes as one byte,
        /// argColor as an unsigned 32-bit value, argOpacity, argsx, argsy and argSZ as 32-bit
        /// floats, and argz and argHeight as ints.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
        
        int GetState_XLocation();
        
        int GetState_YLocation();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitiveLock();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerUsed(TV6_Layer argL);
        
        void SetState_XLocation(int argX);
        
        void SetState_YLocation(int argY);
        
        void SetState_PrimitiveLock([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        void SetState_LayerUsed(TV6_Layer argL, [MarshalAs(UnmanagedType.I1)] bool argValue);
        
        void FreePrimitives();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetPrimitiveAt(int argI, TObjectId argObjectId);
        
        int GetPrimitiveCount(TObjectSet argObjectSet);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        
        void SetState_LayersUsedArray();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GroupIterator GroupIterator_Create();
        
        /// <summary>
        /// The iterator is passed by reference, so whatever interface pointer the callee writes
        /// back, including null, replaces the caller's variable on return. Read the variable again
        /// rather than reusing the old reference.
        /// </summary>
        void GroupIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_GroupIterator argIterator);
        
        void AddPCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
        
        void RemovePCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive ReplicateWithChildren();

        /// <summary>
        /// Where these T-prefixed types are enums, they cross as their underlying integer values
        /// with no check of names. The managed numbering must then match the native numbering, or
        /// values are silently misread.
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

        string GetState_TextFormat(); // BSTR

        TDimensionUnit GetState_TextDimensionUnit();

        int GetState_TextPrecision();

        string GetState_TextPrefix(); // BSTR

        string GetState_TextSuffix(); // BSTR

        /// <summary>
        /// A float carries about seven significant digits, so large values round: 123456.789 is
        /// stored as 123456.7890625. Beyond 16777216, not every integer can be represented.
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

        TDimensionReference GetState_References(int argI);

        int GetState_References_Count();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseTTFonts();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Bold();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Italic();

        string GetState_FontName(); // BSTR

        /// <summary>
        /// Each setter from here takes the same type that its getter returns, so a value read
        /// through a getter can be written back unchanged.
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

        void SetState_TextFormat(string argValue); // [in] BSTR

        void SetState_TextDimensionUnit(TDimensionUnit argValue);

        void SetState_TextPrecision(int argValue);

        void SetState_TextPrefix(string argValue); // [in] BSTR

        void SetState_TextSuffix(string argValue); // [in] BSTR

        void SetState_TextValue(float argValue);

        void SetState_ArrowSize(int argValue);

        void SetState_ArrowLineWidth(int argValue);

        void SetState_ArrowLength(int argValue);

        void SetState_ArrowPosition(TDimensionArrowPosition argValue);

        void SetState_ExtensionOffset(int argValue);

        void SetState_ExtensionLineWidth(int argValue);

        void SetState_ExtensionPickGap(int argValue);

        void SetState_Style(TUnitStyle argValue);

        /// <summary>
        /// The int index comes before the value, matching GetState_References, and this declaration
        /// sets no bounds on it.
        /// </summary>
        void SetState_References(int argI, TDimensionReference argValue);

        void SetState_UseTTFonts([MarshalAs(UnmanagedType.I1)] bool argUseTTFonts);

        void SetState_Bold([MarshalAs(UnmanagedType.I1)] bool argBold);

        void SetState_Italic([MarshalAs(UnmanagedType.I1)] bool argItalic);

        void SetState_FontName(string argFontName); // BSTR

        void MoveTextByXY(int argX, int argY);

        void MoveTextToXY(int argX, int argY);

        /// <summary>
        /// The pivot is given as two 32-bit int coordinates and the angle as a 64-bit double, the
        /// same angle type RotateBy takes.
        /// </summary>
        void RotateAroundXY(int argX, int argY, double argngle);

        void References_Add(TDimensionReference argr);

        void References_Delete(int argIndex);

        void References_DeleteLast();

        int References_IndexOf([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP, int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool References_Validate();
        void ResetPrefixIfNeeded();

        TShape GetState_Shape();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dot();

        int GetState_DotSize();

        void SetState_Shape(TShape argValue);

        void SetState_Dot([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DotSize(int argValue);
        
        /// <summary>
        /// Repeated calls that return the same native object yield the same managed wrapper,
        /// because the runtime keeps one wrapper per COM identity. The wrapper holds a reference to
        /// the native object until it is released or collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Text Text();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Arc Dot_Arc();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Arc Circle_Arc();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Track Arrow_Track1();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Track Arrow_Track2();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Track Square_Track1();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Track Square_Track2();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Track Square_Track3();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Track Square_Track4();
        
        /// <summary>
        /// Unlike the numbered Arrow_Track and Square_Track accessors, this one selects a track by
        /// an int index passed straight through, and this declaration sets no range for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Track Line_Track(int argI);
    }
    #endregion
}
