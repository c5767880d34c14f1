/*
 * Defines the COM contract through which managed code calls a native PCB dimension object. The
 * members fall into three groups. The first is the state any primitive exposes: board, layer,
 * flags, owners, bounds, movement and export. The second covers group operations on child
 * primitives and their iterators. The third is the dimension's own geometry, text, arrow,
 * extension-line and reference settings. Because the interface is IUnknown-based, each member is
 * one vtable slot in declaration order, and the runtime builds that vtable only from members
 * declared here, so adding, removing or reordering any member shifts every later slot and breaks
 * calls into the native object.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Melnotro.Dxp.Interfaces.ParameterList;
using Basic;
using RT_PCB;
using RT_PrimitiveWrapper;
using RT_View;

namespace RT_PCB
{
    /// <summary>
    /// InterfaceIsIUnknown means no IDispatch slots come before these members, and the Guid is the
    /// interface identifier used when a native object is cast to this type, so both must match the
    /// native side exactly.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3D2ECBF5-94DA-495C-8DAD-005BE95203A4")]
    public interface IPCB_Dimension : IPCB_Group, IPCB_Primitive
    {
        /// <summary>
        /// Marshals the returned pointer as a COM interface, so the runtime hands back a callable
        /// wrapper rather than a raw address.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();

        TObjectId GetState_ObjectID();

        TV6_Layer GetState_Layer();

        /// <summary>
        /// Each bool here and below crosses the boundary as a single byte; without I1 the interop
        /// default would use a wider boolean and the two sides would disagree on its width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);

        /// <summary>
        /// The index picks one of several selection-memory slots; this declaration puts no bound on
        /// it, so the valid range is up to the native object.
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
        /// Read-only: unlike the flags above, no matching setter is declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();

        /// <summary>
        /// The board and layer setters sit after the flag block rather than beside their getters;
        /// their position is their vtable slot, so they must stay here.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void SetState_Layer(TV6_Layer argLayer);

        /// <summary>
        /// Strings without a MarshalAs attribute use the COM default, a BSTR, the same form the
        /// dimensions section declares explicitly.
        /// </summary>
        string GetState_ObjectIDString();

        string GetState_Identifier();

        string GetState_DescriptorString();

        string GetState_DetailString();

        string GetState_UniqueId();

        string GetState_Handle();

        /// <summary>
        /// [In] limits marshaling to caller-to-callee, so nothing the native side does to the value
        /// is copied back.
        /// </summary>
        void SetState_UniqueID([In] string argValue);

        /// <summary>
        /// The index is a 16-bit unsigned value, so nothing above 65535 can be passed, while the
        /// union index below is a full 32-bit int.
        /// </summary>
        ushort GetState_Index();
        void SetState_Index(ushort argIndex);

        int GetState_UnionIndex();
        void SetState_UnionIndex(int argValue);

        /// <summary>
        /// The plane-connection, relief, mask and clearance values from here on are getters only,
        /// with no setters on this interface.
        /// </summary>
        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();

        int GetState_ReliefConductorWidth();

        int GetState_ReliefEntries();

        int GetState_ReliefAirGap();

        int GetState_PasteMaskExpansion();

        int GetState_SolderMaskExpansion();

        int GetState_PowerPlaneClearance();

        int GetState_PowerPlaneReliefExpansion();

        /// <summary>
        /// Each owner getter returns an interface wrapper, and the setter block below takes the
        /// same types, so an owner can be both read and reassigned through this one interface.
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
        /// nint follows the process pointer width, 4 bytes in a 32-bit process and 8 in a 64-bit
        /// one, so the returned address should not be narrowed to an int.
        /// </summary>
        nint I_ObjectAddress();

        /// <summary>
        /// The bounding rectangles come back by value as TCoordRect structs, so changing a returned
        /// rectangle does not change the primitive.
        /// </summary>
        Basic.TCoordRect BoundingRectangle();

        Basic.TCoordRect BoundingRectangleForSelection();

        Basic.TCoordRect BoundingRectangleForPainting();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argVer);

        /// <summary>
        /// Positions and offsets are 32-bit ints here and in the dimension members, while rotation
        /// angles are passed as doubles.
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
        /// The StringBuilder is marshaled as a caller-owned wide-character buffer whose size is the
        /// builder's capacity, so the native side has only that much room to write into.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        int RequiredParamterSpace();

        void SetState_V7Layer(Basic.TV7_Layer argL);

        Basic.TV7_Layer GetState_V7Layer();

        Basic.TCoordRect BoundingRectangleChildren();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();

        /// <summary>
        /// Eight positional arguments of mixed types: swapping two of the floats or the two
        /// trailing ints still compiles but passes the wrong values.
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

        /// <summary>
        /// The position is paired with a TObjectId, while GetPrimitiveCount takes a TObjectSet
        /// instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetPrimitiveAt(int argI, TObjectId argObjectId);

        int GetPrimitiveCount(TObjectSet argObjectSet);

        /// <summary>
        /// Despite their setter-style names, both take no arguments and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();

        void SetState_LayersUsedArray();

        /// <summary>
        /// The iterator returned here is a native object; GroupIterator_Destroy takes it by ref,
        /// which lets the native side overwrite the caller's variable during release.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GroupIterator GroupIterator_Create();

        void GroupIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_GroupIterator argIterator);

        void AddPCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);

        void RemovePCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive ReplicateWithChildren();

        /// <summary>
        /// Dimension-specific state begins here: lengths and positions are ints, TextValue is a
        /// float, and the format, prefix, suffix and font name are BSTR strings.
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
        /// References are read by index and counted through a separate call; the index range is not
        /// enforced by this declaration.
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
        /// The setters form a block after all the getters, so each one's slot is fixed by its place
        /// in this block, not by its getter.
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

        void SetState_UseTTFonts([MarshalAs(UnmanagedType.I1)] bool argUseTTFonts);
        void SetState_Bold([MarshalAs(UnmanagedType.I1)] bool argBold);
        void SetState_Italic([MarshalAs(UnmanagedType.I1)] bool argItalic);
        void SetState_FontName(string argFontName);

        /// <summary>
        /// The text moves take only an X and a Y, while RotateAroundXY takes a pivot point plus a
        /// double angle.
        /// </summary>
        void MoveTextByXY(int argX, int argY);
        void MoveTextToXY(int argX, int argY);
        void RotateAroundXY(int argX, int argY, double argngle);

        /// <summary>
        /// References can be appended, deleted by index or deleted from the end; References_IndexOf
        /// takes a primitive together with an int, and References_Validate reports through a
        /// one-byte bool.
        /// </summary>
        void References_Add(TDimensionReference argr);
        void References_Delete(int argIndex);
        void References_DeleteLast();
        int References_IndexOf([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP, int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool References_Validate();

        void ResetPrefixIfNeeded();
    }
}
