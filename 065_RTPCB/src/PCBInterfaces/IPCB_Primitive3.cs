/*
 * Declares a COM interface through which managed code reads and changes the state of an object
 * held by unmanaged code. The members come in a few groups: GetState_/SetState_ pairs over
 * one-byte boolean flags, layers, indexes and owner links, read-only numeric settings, and calls
 * that move, rotate, mirror, bound, copy and describe the object. Every call crosses the COM
 * boundary. The marshaling attributes fix each argument's unmanaged form, and the declaration
 * order fixes each method's vtable slot. The interface itself holds no state; all values live in
 * the object behind the interface pointer.
 */
namespace PCBInterfaces;

// Namespace path: PCBInterfaces.IPCB_Primitive3
// GUID: 724CA3B9-749B-4C5E-8392-BE013AE17935
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("724CA3B9-749B-4C5E-8392-BE013AE17935")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_Primitive3 : RT_PCB.IPCB_Primitive
{
    /// <summary>
    /// The interface extends RT_PCB.IPCB_Primitive, but .NET COM interop lays out only the members
    /// declared here, after IUnknown's three. That makes this the first slot, and inserting or
    /// reordering any member shifts every later slot. Interface marshaling wraps the returned COM
    /// pointer, and a null pointer from the callee arrives as null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Board GetState_Board();
    RT_PCB.TObjectId GetState_ObjectID();
    RT_PCB.TV6_Layer GetState_Layer();
    /// <summary>
    /// UnmanagedType.I1 marshals the bool as a single byte: zero reads as false and any nonzero
    /// byte as true. Every bool in this interface carries the same attribute, so each flag crosses
    /// in one byte rather than the wider default.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Selected();
    /// <summary>
    /// The setter's parameter has no In attribute, but a by-value bool is still passed only into
    /// the callee, so nothing comes back through it.
    /// </summary>
    void SetState_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argb);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsPreRoute();
    void SetState_IsPreRoute([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argb);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InSelectionMemory([System.Runtime.InteropServices.In] int argIndex);
    void SetState_InSelectionMemory(
        [System.Runtime.InteropServices.In] int argIndex,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue
    );
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PadCacheRobotFlag();
    void SetState_PadCacheRobotFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled();
    void SetState_Enabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Enabled, Enabled_Direct and each Enabled_v* pair are separate getter/setter slots. The
    /// interface defines no link among them, so nothing here says whether setting one changes what
    /// another returns.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_Direct();
    void SetState_Enabled_Direct([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vNet();
    void SetState_Enabled_vNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vPolygon();
    void SetState_Enabled_vPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vComponent();
    void SetState_Enabled_vComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vCoordinate();
    void SetState_Enabled_vCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vDimension();
    void SetState_Enabled_vDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Used();
    void SetState_Used([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_DRCError();
    void SetState_DRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_MiscFlag1();
    void SetState_MiscFlag1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_MiscFlag2();
    void SetState_MiscFlag2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_MiscFlag3();
    void SetState_MiscFlag3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_EnableDraw();
    void SetState_EnableDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Moveable();
    void SetState_Moveable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_UserRouted();
    void SetState_UserRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_TearDrop();
    void SetState_TearDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTenting();
    void SetState_IsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTenting_Top();
    void SetState_IsTenting_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTenting_Bottom();
    void SetState_IsTenting_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTestPoint_Top();
    void SetState_IsTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTestPoint_Bottom();
    void SetState_IsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsAssyTestPoint_Top();
    void SetState_IsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsAssyTestPoint_Bottom();
    void SetState_IsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsKeepout();
    void SetState_IsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_AllowGlobalEdit();
    void SetState_AllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PolygonOutline();
    void SetState_PolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InBoard();
    void SetState_InBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InPolygon();
    void SetState_InPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InComponent();
    void SetState_InComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InNet();
    void SetState_InNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InCoordinate();
    void SetState_InCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InDimension();
    void SetState_InDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_DrawAsPreview();
    void SetState_DrawAsPreview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Has no matching setter in this interface, unlike the flag getters above it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsElectricalPrim();
    /// <summary>
    /// SetState_Board and SetState_Layer pair with the getters near the top but sit here. Moving
    /// them to sit beside their getters would change every slot in between.
    /// </summary>
    void SetState_Board(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard
    );
    void SetState_Layer([System.Runtime.InteropServices.In] RT_PCB.TV6_Layer argLayer);
    /// <summary>
    /// Strings with no MarshalAs attribute take the COM interop default, BSTR. So each of these
    /// getters returns a BSTR that the marshaler copies into a managed string and frees.
    /// </summary>
    string GetState_ObjectIDString();
    string GetState_Identifier();
    string GetState_DescriptorString();
    string GetState_DetailString();
    string GetState_UniqueId();
    string GetState_Handle();
    /// <summary>
    /// The setter spells UniqueID and the getter UniqueId. COM binds by slot, not by name, so the
    /// mismatch has no effect on calls.
    /// </summary>
    void SetState_UniqueID([System.Runtime.InteropServices.In] string argValue);
    /// <summary>
    /// Index is an unsigned 16-bit value, range 0 to 65535, while UnionIndex below is a signed
    /// 32-bit int. A value above 65535 cannot round-trip through SetState_Index.
    /// </summary>
    ushort GetState_Index();
    void SetState_Index([System.Runtime.InteropServices.In] ushort argIndex);
    int GetState_UnionIndex();
    void SetState_UnionIndex([System.Runtime.InteropServices.In] int argValue);
    /// <summary>
    /// The plane-connect, relief, mask and clearance values are getters only here. They return
    /// plain ints, and the interface states no unit for them.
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
    /// Each of these five owner getters returns an interface pointer that arrives as null when the
    /// callee returns none. Their setters follow after GetState_ViewableObjectID.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Net GetState_Net();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Component GetState_Component();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Polygon GetState_Polygon();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Coordinate GetState_Coordinate();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Dimension GetState_Dimension();
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    /// <summary>
    /// The owner setters pass their object In as an interface pointer, so the callee gets a
    /// reference and nothing is copied back. Passing null sends a null pointer.
    /// </summary>
    void SetState_Net(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Net argValue
    );
    void SetState_Component(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            RT_PCB.IPCB_Component argValue
    );
    void SetState_Polygon(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Polygon argValue
    );
    void SetState_Coordinate(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            RT_PCB.IPCB_Coordinate argValue
    );
    void SetState_Dimension(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            RT_PCB.IPCB_Dimension argValue
    );
    /// <summary>
    /// I_ObjectAddress returns a raw pointer-sized IntPtr, 4 bytes in a 32-bit process and 8 in a
    /// 64-bit one. The marshaler does nothing with it, so its meaning and lifetime rest with the
    /// callee.
    /// </summary>
    System.IntPtr I_ObjectAddress();
    /// <summary>
    /// Each bounding-rectangle variant returns Basic.TCoordRect by value from its own slot, so a
    /// caller can read one without the others. BoundingRectangleChildren further down is a fourth
    /// variant.
    /// </summary>
    Basic.TCoordRect BoundingRectangle();
    Basic.TCoordRect BoundingRectangleForSelection();
    Basic.TCoordRect BoundingRectangleForPainting();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsHidden();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsFreePrimitive();
    /// <summary>
    /// Takes the file format version to test against, so the answer can differ for each
    /// RT_PCB.TAdvPCBFileFormatVersion value passed.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSaveable([System.Runtime.InteropServices.In] RT_PCB.TAdvPCBFileFormatVersion argVer);
    /// <summary>
    /// MoveByXY and MoveToXY share the same two-int signature. Calling one in place of the other
    /// compiles without complaint, and only the name tells them apart.
    /// </summary>
    void MoveByXY(
        [System.Runtime.InteropServices.In] int argX,
        [System.Runtime.InteropServices.In] int argY
    );
    void MoveToXY(
        [System.Runtime.InteropServices.In] int argX,
        [System.Runtime.InteropServices.In] int argY
    );
    /// <summary>
    /// Takes a double, so the angle can be fractional, unlike the int coordinates used by the move
    /// methods.
    /// </summary>
    void RotateBy([System.Runtime.InteropServices.In] double argngle);
    /// <summary>
    /// FlipXY and Mirror share one signature, an int and a RT_PCB.TMirrorOperation, so swapping the
    /// two calls also compiles unnoticed.
    /// </summary>
    void FlipXY(
        [System.Runtime.InteropServices.In] int argxis,
        [System.Runtime.InteropServices.In] RT_PCB.TMirrorOperation argMirrOp
    );
    void Mirror(
        [System.Runtime.InteropServices.In] int argxis,
        [System.Runtime.InteropServices.In] RT_PCB.TMirrorOperation argMirrOp
    );
    void SwapLayerPairs();
    void GraphicallyInvalidate();
    /// <summary>
    /// These three calls take no arguments, and the interface enforces no order among them. Any
    /// pairing of BeginModify with EndModify or CancelModify rests with the caller and the
    /// implementation.
    /// </summary>
    void BeginModify();
    void EndModify();
    void CancelModify();
    /// <summary>
    /// The StringBuilder is marshaled as an LPWStr buffer. The callee writes UTF-16 text into space
    /// sized by the builder's Capacity, and the text is copied back after the call, so the caller
    /// must set enough capacity first.
    /// </summary>
    void Export_ToParameters(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            System.Text.StringBuilder argParams
    );
    int RequiredParamterSpace();
    /// <summary>
    /// The V7 pair uses Basic.TV7_Layer while GetState_Layer and SetState_Layer use
    /// RT_PCB.TV6_Layer. These are distinct slots with distinct types.
    /// </summary>
    void SetState_V7Layer([System.Runtime.InteropServices.In] Basic.TV7_Layer argL);
    Basic.TV7_Layer GetState_V7Layer();
    Basic.TCoordRect BoundingRectangleChildren();
    /// <summary>
    /// Returns the base RT_PCB.IPCB_Primitive, as Replicate_FullCopy does. Reaching members
    /// declared here needs a cast, which runs QueryInterface and throws InvalidCastException if the
    /// object lacks this interface.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive Replicate();
    /// <summary>
    /// Takes eight by-value arguments in a fixed order: bool, uint, float, int, int, then three
    /// floats. Because all are positional, swapping two of the same type compiles but delivers the
    /// wrong value.
    /// </summary>
    void SetState_Preview(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable,
        [System.Runtime.InteropServices.In] uint argColor,
        [System.Runtime.InteropServices.In] float argOpacity,
        [System.Runtime.InteropServices.In] int argz,
        [System.Runtime.InteropServices.In] int argHeight,
        [System.Runtime.InteropServices.In] float argsx,
        [System.Runtime.InteropServices.In] float argsy,
        [System.Runtime.InteropServices.In] float argSZ
    );
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsLogicalComponentAssigned();
    /// <summary>
    /// BStr is stated explicitly here, matching the default, so the returned BSTR is copied into a
    /// managed string and freed.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string LogicalComponent_SourceDesignator();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsLogicalNetAssigned();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string LogicalNet_Name();
    /// <summary>
    /// The object parameter is marshaled as an interface pointer, so the managed object passed must
    /// be one COM can expose. The result comes back as a RT_PCB.TChangeScope value.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            object argGraphicalInterface
    );
    void Import_FromUser_PostProcess();
    /// <summary>
    /// The four coordinates are ref ints marshaled as pointers. The callee can read and overwrite
    /// each one, so the caller should initialize them before the call.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY
    );
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSmartUnionObject();
    /// <summary>
    /// Despite its name, it takes no arguments and returns a one-byte bool.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool SetState_XSizeYSize();
    /// <summary>
    /// Violations_Count and Violations_At(int) allow index-based iteration, but no valid index
    /// range is stated. ViolationCount further down is a separate slot.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Violations_IsAssigned();
    int Violations_Count();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Violation Violations_At([System.Runtime.InteropServices.In] int argI);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool RuleKindValidForPrimitive([System.Runtime.InteropServices.In] RT_PCB.TRuleKind argRuleKind);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive Replicate_FullCopy();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PrimitivesTouch(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP
    );
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsPrevAssigned();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsNextAssigned();
    /// <summary>
    /// Unlike Replicate, it returns this same interface type, so its result needs no cast.
    /// ClearLastState is declared as a separate call further down.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBInterfaces.IPCB_Primitive3 LastState();
    /// <summary>
    /// vIndex uses the same unsigned 16-bit type as Index, so it has the same range limit.
    /// </summary>
    ushort GetState_vIndex();
    void SetState_vIndex([System.Runtime.InteropServices.In] ushort argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Group GetLogicalNet();
    int ViolationCount();
    /// <summary>
    /// GetState_X and GetState_Y have no setters here. Within this interface, position changes only
    /// through MoveByXY and MoveToXY.
    /// </summary>
    int GetState_X();
    int GetState_Y();
    /// <summary>
    /// Returns a 32-bit unsigned id, unlike GetState_UniqueId, which returns a string.
    /// </summary>
    uint GetLocalUniqueID();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();
    /// <summary>
    /// The three timestamps are unsigned 32-bit values with no unit stated in the interface.
    /// </summary>
    uint GetCreationTimeStamp();
    uint GetTouchTimeStamp();
    uint GetDeletionTimeStamp();
    /// <summary>
    /// Takes a base-typed RT_PCB.IPCB_Primitive, so any primitive pointer can be passed, plus a
    /// RT_PCB.TCopyMode value.
    /// </summary>
    void CopyTo(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP,
        [System.Runtime.InteropServices.In] RT_PCB.TCopyMode argCopyMode
    );
    void ClearLastState();
    /// <summary>
    /// Returned as a plain object, so the caller must cast it to the interface it expects, which
    /// triggers a QueryInterface.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    object GetDMPrimitive();
    void ResetUniqueIDs();
}
