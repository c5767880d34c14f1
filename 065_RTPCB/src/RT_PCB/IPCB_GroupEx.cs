/*
 * Declares the COM interface through which .NET code reads and changes a PCB group object: its
 * flags, layer, board and owning net, component or polygon, its geometry, and the child primitives
 * it holds. The interface is IUnknown-based, so the runtime binds each method to a native vtable
 * slot by its position in this list. Inherited interface members add no slots, so every method the
 * caller needs on this vtable is declared here. Children are counted and fetched by position,
 * walked with an IPCB_GroupIterator that this interface creates and destroys, and added or removed
 * one at a time.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB;

/// <summary>IPCB_GroupEx interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("86E39540-53DA-4C77-8FE1-5A3A314D07B6")]
public interface IPCB_GroupEx : IPCB_Group, IPCB_Primitive
{
    /// <summary>
    /// Slot order starts here. The runtime places the first declared method right after
    /// QueryInterface, AddRef and Release, so moving, removing or inserting any line below shifts
    /// every later call onto the wrong native method.
    /// </summary>
    IPCB_Board GetState_Board();
    /// <summary>
    /// No method here has PreserveSig, so the runtime expects each native method to return an
    /// HRESULT and to write the declared result through a hidden trailing pointer. A failing
    /// HRESULT is raised as a .NET exception instead of producing a value.
    /// </summary>
    TObjectId GetState_ObjectID();
    TV6_Layer GetState_Layer();
    /// <summary>
    /// Each bool in this interface is marshaled as one byte with I1. Without the attribute the
    /// default is a four-byte Win32 BOOL, which would not match a one-byte native flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Selected();
    void SetState_Selected([In, MarshalAs(UnmanagedType.I1)] bool argb);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPreRoute();
    void SetState_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argb);
    /// <summary>
    /// The index picks one of several stored selection flags and is passed to the native side
    /// unchecked. The setter below takes the same index together with the new value.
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
    /// Read-only here: unlike the flags around it, no setter follows it in the vtable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsElectricalPrim();
    /// <summary>
    /// MarshalAs Interface hands the native side the IPCB_Board interface pointer itself, rather
    /// than a generic IUnknown or IDispatch pointer.
    /// </summary>
    void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
    void SetState_Layer(TV6_Layer argLayer);
    /// <summary>
    /// Returned strings use the default string marshaling for COM interface methods, a BSTR that
    /// the runtime copies into a .NET string and then frees.
    /// </summary>
    string GetState_ObjectIDString();
    string GetState_Identifier();
    string GetState_DescriptorString();
    string GetState_DetailString();
    string GetState_UniqueId();
    string GetState_Handle();
    void SetState_UniqueID([In] string argValue);
    /// <summary>
    /// The index is a 16-bit unsigned value, so only 0 to 65535 can be passed, while UnionIndex
    /// below uses a full int.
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
    IPCB_Net GetState_Net();
    IPCB_Component GetState_Component();
    IPCB_Polygon GetState_Polygon();
    IPCB_Coordinate GetState_Coordinate();
    IPCB_Dimension GetState_Dimension();
    TViewableObjectID GetState_ViewableObjectID();
    void SetState_Net([In, MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
    void SetState_Component([In, MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
    void SetState_Polygon([In, MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
    void SetState_Coordinate([In, MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
    void SetState_Dimension([In, MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
    /// <summary>
    /// Returns a native-sized integer, so the value keeps its full width in both 32-bit and 64-bit
    /// processes.
    /// </summary>
    nint I_ObjectAddress();
    /// <summary>
    /// The bounding rectangles come back as TCoordRect structures by value, written through the
    /// hidden result pointer.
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
    /// The StringBuilder is marshaled as a wide-character buffer whose size comes from its
    /// Capacity, and the native text is copied back into it after the call. Text longer than that
    /// buffer cannot come back in full.
    /// </summary>
    void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
    int RequiredParamterSpace();
    void SetState_V7Layer(Basic.TV7_Layer argL);
    Basic.TV7_Layer GetState_V7Layer();
    Basic.TCoordRect BoundingRectangleChildren();
    IPCB_Primitive Replicate();
    /// <summary>
    /// Only argEnable needs MarshalAs here. The numeric arguments pass as their plain native types,
    /// in the order shown.
    /// </summary>
    void SetState_Preview([In, MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
    int GetState_XLocation();
    int GetState_YLocation();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PrimitiveLock();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LayerUsed(TV6_Layer argL);
    void SetState_XLocation(int argX);
    void SetState_YLocation(int argY);
    void SetState_PrimitiveLock([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_LayerUsed(TV6_Layer argL, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void FreePrimitives();
    /// <summary>
    /// Fetching takes one object id and a position, while counting takes a set of object kinds, so
    /// the two calls use differently shaped filters.
    /// </summary>
    IPCB_Primitive GetPrimitiveAt(int argI, TObjectId argObjectId);
    int GetPrimitiveCount(TObjectSet argObjectSet);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_XSizeYSize();
    [return: MarshalAs(UnmanagedType.I1)]
    bool FastSetState_XSizeYSize();
    void SetState_LayersUsedArray();
    /// <summary>
    /// The returned iterator is itself a COM object, and its methods are declared by
    /// IPCB_GroupIterator.
    /// </summary>
    IPCB_GroupIterator GroupIterator_Create();
    /// <summary>
    /// Passing the iterator by ref lets the native side write a new value into the caller's
    /// variable before returning.
    /// </summary>
    void GroupIterator_Destroy(ref IPCB_GroupIterator argIterator);
    /// <summary>
    /// Children are added and removed one primitive at a time, each passed as an IPCB_Primitive
    /// interface pointer.
    /// </summary>
    void AddPCBObject([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
    void RemovePCBObject([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
    IPCB_Primitive ReplicateWithChildren();
    void RegisterWithGroupWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    void CancelGroupWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    /// <summary>
    /// These four values have setters only; this interface declares no matching getters for them.
    /// </summary>
    void SetState_lx(int argValue);
    void SetState_ly(int argValue);
    void SetState_hx(int argValue);
    void SetState_hy(int argValue);
}
