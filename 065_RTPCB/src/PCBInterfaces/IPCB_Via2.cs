using System;
using System.Runtime.InteropServices;
using System.Text;
using Basic;    // For TCoordRect
using RT_PCB;   // For TObjectId, etc.

namespace PCBInterfaces
{
/// <summary>
/// Full via object, called through IUnknown vtable slots in declaration order. Base members are
/// declared again here so that every slot this interface expects is present, in sequence. Moving,
/// adding or deleting a member misaligns all the slots after it.
/// </summary>
[ComVisible(true),
 Guid("5A6097B2-130C-4611-982B-E7DFF6AA4941"),
 InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown),
 ]
public interface IPCB_Via2 : RT_PCB.IPCB_Via, RT_PCB.IPCB_Primitive
{
    /// <summary>
    /// Interface returns are marshalled as COM interface pointers. A null native pointer arrives as
    /// null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Board GetState_Board();
    RT_PCB.TObjectId GetState_ObjectID();
    RT_PCB.TV6_Layer GetState_Layer();
    
    // IntBool - Private Function! [GetState_Selected]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Selected();
    /// <summary>
    /// Every flag in this interface crosses as a one-byte I1 boolean. A getter and its setter must
    /// agree on that width.
    /// </summary>
    void SetState_Selected(
        // IntBool - Private Function! [SetState_Selected]
        [MarshalAs(UnmanagedType.I1)] Boolean argb);

    // IntBool - Private Function! [GetState_IsPreRoute]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsPreRoute();
    void SetState_IsPreRoute(
        // IntBool - Private Function! [SetState_IsPreRoute]
        [MarshalAs(UnmanagedType.I1)] Boolean argb);

    // IntBool - Private Function! [GetState_InSelectionMemory]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_InSelectionMemory(
        int argIndex);
    /// <summary>
    /// The flag is kept per selection-memory slot chosen by argIndex. Nothing here checks the index
    /// range.
    /// </summary>
    void SetState_InSelectionMemory(
        int argIndex,
        // IntBool - Private Function! [SetState_InSelectionMemory]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_PadCacheRobotFlag]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_PadCacheRobotFlag();
    void SetState_PadCacheRobotFlag(
        // IntBool - Private Function! [SetState_PadCacheRobotFlag]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_Enabled]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Enabled();
    void SetState_Enabled(
        // IntBool - Private Function! [SetState_Enabled]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_Enabled_Direct]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Enabled_Direct();
    void SetState_Enabled_Direct(
        // IntBool - Private Function! [SetState_Enabled_Direct]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_Enabled_vNet]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Enabled_vNet();
    void SetState_Enabled_vNet(
        // IntBool - Private Function! [SetState_Enabled_vNet]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_Enabled_vPolygon]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Enabled_vPolygon();
    void SetState_Enabled_vPolygon(
        // IntBool - Private Function! [SetState_Enabled_vPolygon]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_Enabled_vComponent]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Enabled_vComponent();
    void SetState_Enabled_vComponent(
        // IntBool - Private Function! [SetState_Enabled_vComponent]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_Enabled_vCoordinate]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Enabled_vCoordinate();
    void SetState_Enabled_vCoordinate(
        // IntBool - Private Function! [SetState_Enabled_vCoordinate]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_Enabled_vDimension]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Enabled_vDimension();
    void SetState_Enabled_vDimension(
        // IntBool - Private Function! [SetState_Enabled_vDimension]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_Used]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Used();
    void SetState_Used(
        // IntBool - Private Function! [SetState_Used]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_DRCError]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_DRCError();
    void SetState_DRCError(
        // IntBool - Private Function! [SetState_DRCError]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_MiscFlag1]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_MiscFlag1();
    void SetState_MiscFlag1(
        // IntBool - Private Function! [SetState_MiscFlag1]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_MiscFlag2]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_MiscFlag2();
    void SetState_MiscFlag2(
        // IntBool - Private Function! [SetState_MiscFlag2]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_MiscFlag3]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_MiscFlag3();
    void SetState_MiscFlag3(
        // IntBool - Private Function! [SetState_MiscFlag3]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_EnableDraw]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_EnableDraw();
    void SetState_EnableDraw(
        // IntBool - Private Function! [SetState_EnableDraw]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_Moveable]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Moveable();
    void SetState_Moveable(
        // IntBool - Private Function! [SetState_Moveable]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_UserRouted]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_UserRouted();
    void SetState_UserRouted(
        // IntBool - Private Function! [SetState_UserRouted]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_TearDrop]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_TearDrop();
    void SetState_TearDrop(
        // IntBool - Private Function! [SetState_TearDrop]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_IsTenting]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsTenting();
    void SetState_IsTenting(
        // IntBool - Private Function! [SetState_IsTenting]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_IsTenting_Top]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsTenting_Top();
    void SetState_IsTenting_Top(
        // IntBool - Private Function! [SetState_IsTenting_Top]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_IsTenting_Bottom]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsTenting_Bottom();
    void SetState_IsTenting_Bottom(
        // IntBool - Private Function! [SetState_IsTenting_Bottom]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_IsTestPoint_Top]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsTestPoint_Top();
    void SetState_IsTestPoint_Top(
        // IntBool - Private Function! [SetState_IsTestPoint_Top]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_IsTestPoint_Bottom]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsTestPoint_Bottom();
    void SetState_IsTestPoint_Bottom(
        // IntBool - Private Function! [SetState_IsTestPoint_Bottom]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_IsAssyTestPoint_Top]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsAssyTestPoint_Top();
    void SetState_IsAssyTestPoint_Top(
        // IntBool - Private Function! [SetState_IsAssyTestPoint_Top]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_IsAssyTestPoint_Bottom]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsAssyTestPoint_Bottom();
    void SetState_IsAssyTestPoint_Bottom(
        // IntBool - Private Function! [SetState_IsAssyTestPoint_Bottom]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_IsKeepout]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsKeepout();
    void SetState_IsKeepout(
        // IntBool - Private Function! [SetState_IsKeepout]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_AllowGlobalEdit]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_AllowGlobalEdit();
    void SetState_AllowGlobalEdit(
        // IntBool - Private Function! [SetState_AllowGlobalEdit]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_PolygonOutline]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_PolygonOutline();
    void SetState_PolygonOutline(
        // IntBool - Private Function! [SetState_PolygonOutline]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_InBoard]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_InBoard();
    void SetState_InBoard(
        // IntBool - Private Function! [SetState_InBoard]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_InPolygon]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_InPolygon();
    void SetState_InPolygon(
        // IntBool - Private Function! [SetState_InPolygon]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_InComponent]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_InComponent();
    void SetState_InComponent(
        // IntBool - Private Function! [SetState_InComponent]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_InNet]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_InNet();
    void SetState_InNet(
        // IntBool - Private Function! [SetState_InNet]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_InCoordinate]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_InCoordinate();
    void SetState_InCoordinate(
        // IntBool - Private Function! [SetState_InCoordinate]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_InDimension]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_InDimension();
    void SetState_InDimension(
        // IntBool - Private Function! [SetState_InDimension]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_DrawAsPreview]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_DrawAsPreview();
    void SetState_DrawAsPreview(
        // IntBool - Private Function! [SetState_DrawAsPreview]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_IsElectricalPrim]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsElectricalPrim();

    /// <summary>
    /// Passes the board as a COM interface pointer. Null can be passed through.
    /// </summary>
    void SetState_Board(
        [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard);

    void SetState_Layer(
        RT_PCB.TV6_Layer argLayer);

    /// <summary>
    /// By default, strings returned from COM interface methods are marshalled as BSTR and freed by
    /// the marshaller.
    /// </summary>
    String GetState_ObjectIDString();
    String GetState_Identifier();
    String GetState_DescriptorString();
    String GetState_DetailString();

    String GetState_UniqueId();
    String GetState_Handle();

    /// <summary>
    /// The managed string is marshalled as a BSTR for the duration of the call.
    /// </summary>
    void SetState_UniqueID(
        [In] String argValue);

    /// <summary>
    /// Index is an unsigned 16-bit value, so the range is 0 to 65535. Widening it would break the
    /// native signature.
    /// </summary>
    UInt16 GetState_Index();
    void SetState_Index(UInt16 argIndex);

    int GetState_UnionIndex();
    void SetState_UnionIndex(int argValue);

    RT_PCB.TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
    int GetState_ReliefConductorWidth();
    int GetState_ReliefEntries();
    int GetState_ReliefAirGap();
    int GetState_PasteMaskExpansion();
    int GetState_SolderMaskExpansion();
    int GetState_PowerPlaneClearance();
    int GetState_PowerPlaneReliefExpansion();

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

    void SetState_Net(
        [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Net argValue);

    void SetState_Component(
        [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Component argValue);

    void SetState_Polygon(
        [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Polygon argValue);

    void SetState_Coordinate(
        [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Coordinate argValue);

    void SetState_Dimension(
        [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Dimension argValue);

    /// <summary>
    /// IntPtr is pointer-sized, so it is 4 bytes in a 32-bit process and 8 bytes in a 64-bit one.
    /// </summary>
    IntPtr I_ObjectAddress();

    /// <summary>
    /// The rectangle struct is returned by value. Its field layout must match the native record.
    /// </summary>
    TCoordRect BoundingRectangle();
    TCoordRect BoundingRectangleForSelection();
    TCoordRect BoundingRectangleForPainting();

    // IntBool - Private Function! [IsHidden]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsHidden();

    // IntBool - Private Function! [IsFreePrimitive]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsFreePrimitive();

    // IntBool - Private Function! [IsSaveable]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsSaveable(
        RT_PCB.TAdvPCBFileFormatVersion argVer);

    /// <summary>
    /// Offsets and targets are 32-bit ints in board coordinate units.
    /// </summary>
    void MoveByXY(int argX, int argY);
    void MoveToXY(int argX, int argY);
    /// <summary>
    /// The angle crosses as a 64-bit double.
    /// </summary>
    void RotateBy(double argngle);

    void FlipXY(
        int argxis,
        RT_PCB.TMirrorOperation argMirrOp);

    void Mirror(
        int argxis,
        RT_PCB.TMirrorOperation argMirrOp);

    void SwapLayerPairs();

    void GraphicallyInvalidate();

    void BeginModify();
    void EndModify();
    void CancelModify();

    /// <summary>
    /// The native side writes a wide string into a buffer sized from the StringBuilder's capacity.
    /// Set the capacity large enough before the call.
    /// </summary>
    void Export_ToParameters(
        [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

    int RequiredParamterSpace();

    void SetState_V7Layer(Basic.TV7_Layer argL);
    Basic.TV7_Layer GetState_V7Layer();
    TCoordRect BoundingRectangleChildren();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive Replicate();

    /// <summary>
    /// float and Single are the same 32-bit type, so the mixed spelling does not change the
    /// signature.
    /// </summary>
    void SetState_Preview(
        // IntBool - Private Function! [SetState_Preview]
        [MarshalAs(UnmanagedType.I1)] Boolean argEnable,
        UInt32 argColor,
        float argOpacity,
        int argz,
        int argHeight,
        float argsx,
        float argsy,
        Single argSZ);

    // Pad Interface
    RT_PCB.TPadMode GetState_Mode();

    // Pad Interface
    int GetState_XLocation();

    // Pad Interface
    int GetState_YLocation();

    // IntBool - Private Function! [GetState_IsConnectedToPlane]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsConnectedToPlane(
        RT_PCB.TV6_Layer argLayer);

    /// <summary>
    /// Low and high layers use the V7 layer type, while GetState_Layer above uses the V6 type. Keep
    /// each parameter on its own type.
    /// </summary>
    Basic.TV7_Layer GetState_LowLayer();
    Basic.TV7_Layer GetState_HighLayer();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerObject GetState_StartLayer();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerObject GetState_StopLayer();

    int GetState_HoleSize();
    int GetState_Size();
    /// <summary>
    /// The size is asked for on a given V7 layer. A layer the via does not span is handled by the
    /// host.
    /// </summary>
    int GetState_SizeOnLayer(Basic.TV7_Layer argLayer);
    int GetState_StackSizeOnLayer(Basic.TV7_Layer argLayer);
    RT_PCB.TShape GetState_ShapeOnLayer(Basic.TV7_Layer argLayer);
    RT_PCB.TV7_PadCache GetState_Cache();
    RT_PCB.TDrillLayerPairType GetState_DrillLayerPairType();
    int GetProperty_MaxSizeSignalLayers();

    void SetState_Mode(
        RT_PCB.TPadMode argMode);

    void SetState_XLocation(
        int argX);

    void SetState_YLocation(
        int argY);

    void SetState_LowLayer(Basic.TV7_Layer argL);
    void SetState_HighLayer(Basic.TV7_Layer argL);

    /// <summary>
    /// Plane connection is set per V6 layer, with a one-byte boolean value.
    /// </summary>
    void SetState_IsConnectedToPlane(
        RT_PCB.TV6_Layer argLayer,
        // IntBool - Private Function! [SetState_IsConnectedToPlane]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    void SetState_HoleSize(
        int argValue);

    void SetState_Size(int argSize);
    void SetState_SizeOnLayer(Basic.TV7_Layer argLayer, int argSize);
    void SetState_StackSizeOnLayer(Basic.TV7_Layer argLayer, int argSize);
    void SetState_Cache(RT_PCB.TV7_PadCache argValue);
    void SetState_DrillLayerPairType(RT_PCB.TDrillLayerPairType argValue);

    void SetProperty_MaxSizeSignalLayers(
        [In] int argValue);

    RT_PCB.TPlaneConnectionStyle PlaneConnectionStyleForLayer(
        RT_PCB.TV6_Layer argLayer);

    void RotateAroundXY(int argX, int argY, double argngle);

    // IntBool - Private Function! [IntersectLayer]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IntersectLayer(Basic.TV7_Layer argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerIterator DefinitionLayerIterator();

    void ClearStackSizes();

    int GetState_Height();

    // IntBool - Private Function! [GetState_SolderMaskExpansionFromHoleEdge]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_SolderMaskExpansionFromHoleEdge();
    void SetState_SolderMaskExpansionFromHoleEdge(
        // IntBool - Private Function! [SetState_SolderMaskExpansionFromHoleEdge]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    /// <summary>
    /// Tolerances are plain ints, separate from the hole size itself.
    /// </summary>
    int GetState_HolePositiveTolerance();
    void SetState_HolePositiveTolerance(
        int argValue);

    int GetState_HoleNegativeTolerance();
    void SetState_HoleNegativeTolerance(
        int argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_PadViaTemplateLink GetState_TemplateLink();

    // IntBool - Private Function! [GetState_IsBackdrill]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsBackdrill();

    // IntBool - Private Function! [IsCounterHole]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsCounterHole();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_CounterHoleParams GetCounterHole_Params();

    // IntBool - Private Function! [GetProperty_Plated]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetProperty_Plated();

    /// <summary>
    /// Split planes are looked up by internal-plane layer, and the result may be null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SplitPlane GetProperty_SplitPlanes(
        Basic.TV7_Layer argIntPlaneLayer);

    void SetProperty_SplitPlanes(
        Basic.TV7_Layer argIntPlaneLayer,
        [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SplitPlane argSplitPlane);

    Basic.TV7_Layer TopSideLayer();
    Basic.TV7_Layer BottomSideLayer();
    void ReValidateSizes();
    int MaskExpansion(Basic.TV7_Layer argMaskLayer);

    // IntBool - Private Function! [HasMaskExpansion]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean HasMaskExpansion(Basic.TV7_Layer argMaskLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerIterator StackLayerIterator(
        [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard);

    // IntBool - Private Function! [IsHoleSizeValid]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsHoleSizeValid();

    /// <summary>
    /// Holds 16 bits of layer data. Keep the unsigned 16-bit width.
    /// </summary>
    UInt16 GetState_MultiLayerHighBits();
    void SetState_MultiLayerHighBits(
        UInt16 argValue);

    // IntBool - Private Function! [GetState_IsHoleStraddling]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsHoleStraddling(
        Basic.TV7_Layer argLayer);

    void SetState_IsHoleStraddling(
        Basic.TV7_Layer argLayer,
        // IntBool - Private Function! [SetState_IsHoleStraddling]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_BoardRegion GetState_BoardRegion();
    /// <summary>
    /// The one-byte flag selects whether the start and end layers are kept.
    /// </summary>
    void RemoveUnusedPads(
        // IntBool - Private Function! [RemoveUnusedPads]
        [MarshalAs(UnmanagedType.I1)] Boolean argPreserveStartEnd);

    void RestoreUnusedPads();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_DrillLayerPair GenerateDrillLayerPair();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_DrillLayerPair FindDrillLayerPair();

    /// <summary>
    /// Delay is returned as a 64-bit double.
    /// </summary>
    double GetState_Delay();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet StackLayers();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SafeLayerToBoolean GetProperty_RemovedPads();

    int GetProperty_PatternId();
    void SetProperty_PatternId([In] int argValue);

    int GetState_ShieldingRow();
    void SetState_ShieldingRow([In] int argValue);

} // Interface IPCB_Via2
} // End of Namespace
