/*
 * Declares the COM interface for a drill table object, typed as an RT_PCB.IPCB_Primitive. The
 * first members cover generic primitive state: board and layer, selection and many flag pairs,
 * links to net, component, polygon, coordinate and dimension, bounds, geometric edits and the
 * modify calls. From GetState_UseFont on come drill-table settings: symbol kind and size, sort
 * order, style, placement, units and precision, layer pair indices and stored font.
 * GetState_Columns hands out the IPCB_DrillTableColumns collection, whose items lead back here
 * through GetState_ParentTable.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

#pragma warning disable 0108, CA1060, CA1401, CA1707, CA1712, CA1715, CA1716, CA1720, CA1721, CA1724, CA1802, CA1815, CA1821, CA1825, CA1834, CA1845, CA1851, CA1852, CA1854, CA1861, CA1866, CA1867, CA1903, CA1921, CA2211, CA2243

namespace PCBInterfaces;

/// <summary>
/// Although this derives from IPCB_Primitive, an IUnknown interface's vtable holds only the members
/// declared in it, in order. Any base member that must be callable through this interface is
/// declared here again, and warning 0108 about hiding is suppressed above. Moving, adding or
/// dropping a member shifts all later slots.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2C45A31A-091B-4C8C-A811-A28B9AD4FF68")]
public interface IPCB_DrillTableSU : RT_PCB.IPCB_Primitive
{
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Board GetState_Board();

    RT_PCB.TObjectId GetState_ObjectID();
    RT_PCB.TV6_Layer GetState_Layer();

    /// <summary>
    /// Every bool in this interface is marshalled as I1, a single byte. The native signatures must
    /// use a one-byte boolean, and removing an attribute would switch that member to the runtime's
    /// wider default.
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
    /// SetState_Board and the owner setters below pass interface pointers, and a null reference
    /// goes across as a null pointer.
    /// </summary>
    void SetState_Board([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard);
    void SetState_Layer(RT_PCB.TV6_Layer argLayer);
    /// <summary>
    /// These string results have no MarshalAs and so use COM interop's default BSTR marshalling,
    /// the same form IPCB_DrillTableColumn declares explicitly.
    /// </summary>
    string GetState_ObjectIDString();
    string GetState_Identifier();
    string GetState_DescriptorString();
    string GetState_DetailString();
    string GetState_UniqueId();
    string GetState_Handle();

    void SetState_UniqueID([In] string argValue);
    /// <summary>
    /// Index is a 16-bit unsigned value while UnionIndex is a 32-bit int. Parameter widths must
    /// match the native signatures exactly, since nothing checks them across a vtable call.
    /// </summary>
    ushort GetState_Index();

    void SetState_Index(ushort argIndex);
    int GetState_UnionIndex();

    void SetState_UnionIndex(int argValue);
    /// <summary>
    /// This group of relief, mask and plane values has getters only, so none of them can be set
    /// through this interface.
    /// </summary>
    RT_PCB.TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
    int GetState_ReliefConductorWidth();
    int GetState_ReliefEntries();
    int GetState_ReliefAirGap();
    int GetState_PasteMaskExpansion();
    int GetState_SolderMaskExpansion();
    int GetState_PowerPlaneClearance();
    int GetState_PowerPlaneReliefExpansion();

    /// <summary>
    /// Owner links come back as interface pointers wrapped for managed use. A null native pointer
    /// arrives as null, so check the result before calling through it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Net GetState_Net();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Component GetState_Component();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Polygon GetState_Polygon();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Coordinate GetState_Coordinate();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Dimension GetState_Dimension();

    RT_PCB.TViewableObjectID GetState_ViewableObjectID();

    void SetState_Net([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Net argValue);

    void SetState_Component([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Component argValue);

    void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Polygon argValue);

    void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Coordinate argValue);

    void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Dimension argValue);
    /// <summary>
    /// The address comes back as a bare IntPtr with no wrapper, so the runtime holds no reference
    /// that keeps the object behind it alive.
    /// </summary>
    IntPtr I_ObjectAddress();
    /// <summary>
    /// TCoordRect is returned by value, so its managed layout must match the native struct for all
    /// four bounding-rectangle calls.
    /// </summary>
    Basic.TCoordRect BoundingRectangle();
    Basic.TCoordRect BoundingRectangleForSelection();
    Basic.TCoordRect BoundingRectangleForPainting();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsHidden();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFreePrimitive();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argVer);

    /// <summary>
    /// Moves take int coordinates and RotateBy a double. FlipXY and Mirror share one signature: an
    /// int axis plus a mirror operation.
    /// </summary>
    void MoveByXY(int argX, int argY);
    void MoveToXY(int argX, int argY);
    void RotateBy(double argngle);
    void FlipXY(int argxis, RT_PCB.TMirrorOperation argMirrOp);
    void Mirror(int argxis, RT_PCB.TMirrorOperation argMirrOp);
    void SwapLayerPairs();
    void GraphicallyInvalidate();
    /// <summary>
    /// Nothing in these declarations ties BeginModify to EndModify or CancelModify. Any required
    /// pairing is up to the implementing object, not the marshaller.
    /// </summary>
    void BeginModify();
    void EndModify();
    void CancelModify();
    /// <summary>
    /// The StringBuilder goes across as a wide-character buffer sized from its capacity, and what
    /// the callee writes is copied back into it. The callee must not write past that capacity.
    /// </summary>
    void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
    int RequiredParamterSpace();
    void SetState_V7Layer(Basic.TV7_Layer argL);
    Basic.TV7_Layer GetState_V7Layer();
    Basic.TCoordRect BoundingRectangleChildren();

    /// <summary>
    /// Replicate returns the copy typed as IPCB_Primitive. Reaching the drill-table members on it
    /// needs a cast to IPCB_DrillTableSU, which queries the object for this interface's Guid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive Replicate();

    /// <summary>
    /// The eight arguments are, in fixed order: a one-byte enable flag, a 32-bit unsigned colour,
    /// 32-bit floats for argOpacity, argsx, argsy and argSZ, and ints for argz and argHeight. Any
    /// mismatch with the native signature corrupts the call.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz,
        int argHeight, float argsx, float argsy, float argSZ);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Text GetState_UseFont();

    int GetState_LineWidth();
    RT_PCB.TDrillSymbol GetState_DrillSymbolKind();
    RT_PCB.THoleSortOrder GetState_SortOrder();
    int GetState_SymbolSize();

    void SetState_DrillSymbolKind(RT_PCB.TDrillSymbol argValue);

    void SetState_LineWidth(int argValue);

    void SetState_SortOrder(RT_PCB.THoleSortOrder argValue);

    void SetState_SymbolSize(int argValue);
    void Invalidate();

    [return: MarshalAs(UnmanagedType.I1)]
    bool ConfigureDrillSymbols();

    RT_PCB.TDrillTableStyle GetState_DrillTableStyle();

    void SetState_DrillTableStyle(RT_PCB.TDrillTableStyle argValue);
    int GetState_LayerPairIndex();

    void SetState_LayerPairIndex(int argValue);
    int GetState_X1Location();

    void SetState_X1Location(int argValue);
    int GetState_Y1Location();

    void SetState_Y1Location(int argValue);
    double GetState_Rotation();

    void SetState_Rotation(double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IncludeTotal();

    void SetState_IncludeTotal([MarshalAs(UnmanagedType.I1)] bool argValue);
    RT_PCB.TSmartUnionAlignmentType GetState_Alignment();

    void SetState_Alignment(RT_PCB.TSmartUnionAlignmentType argValue);
    /// <summary>
    /// PrimaryUnits and UseSecondaryUnits are set apart from ImperialPrec and MetricPrec. Both
    /// precisions are stored as separate ints whichever unit is primary.
    /// </summary>
    RT_PCB.TUnit GetState_PrimaryUnits();

    void SetState_PrimaryUnits(RT_PCB.TUnit argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_UseSecondaryUnits();

    void SetState_UseSecondaryUnits([MarshalAs(UnmanagedType.I1)] bool argValue);
    int GetState_ImperialPrec();

    void SetState_ImperialPrec(int argValue);
    int GetState_MetricPrec();

    void SetState_MetricPrec(int argValue);

    /// <summary>
    /// This interface declares no per-column setters, so column changes go through the returned
    /// IPCB_DrillTableColumns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_DrillTableColumns GetState_Columns();

    [return: MarshalAs(UnmanagedType.I1)]
    bool ConfigureDrillTable();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_FromdotLegend();

    void SetState_FromdotLegend([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The count of layer pair indices is itself settable. The indexed getter and setter take an
    /// int position, and the declaration sets no bound tying that position to the count.
    /// </summary>
    int GetState_LayerPairIndicesCount();

    void SetState_LayerPairIndicesCount(int argValue);

    int GetState_LayerPairIndice(int argIndex);

    void SetState_LayerPairIndice(int argIndex, int argValue);

    /// <summary>
    /// The stored font record travels as an interface pointer, and the setter marks it [In] only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_FontInfoRec GetState_StoredFontID();

    void SetState_StoredFontID([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_FontInfoRec argValue);
}
