/*
 * Declares COM-visible interfaces through which managed code and a native PCB host exchange calls
 * about accordion primitives, their save and load helpers, the advanced router, and arc save and
 * load data. Each interface is IUnknown-based and carries a fixed Guid, so the host reaches it by
 * QueryInterface and calls it by vtable slot. Slots follow declaration order, which makes member
 * order part of the contract. Objects move across the boundary as interface pointers, flags as
 * one-byte booleans, and text as strings. The interfaces share no state in managed code; any state
 * lives in the object behind each pointer.
 */
namespace PCBInterfaces;

/// <summary>
/// Exposes an accordion primitive's full surface to COM. A .NET COM interface's vtable holds only
/// the three IUnknown slots followed by the members declared in this body, so the two RT_PCB base
/// interfaces add no slots here. Every member below sits at a fixed offset in declaration order.
/// Inserting, removing or reordering a line shifts every later slot and makes the host call the
/// wrong method. No member carries PreserveSig, so under default interop each native method returns
/// an HRESULT, the managed return value travels as a trailing out parameter, and a failing HRESULT
/// surfaces as an exception.
/// </summary>
[System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("3CF152DC-0C73-44DF-8323-625CF1A86304")]
public interface IPCB_Accordion2 : RT_PCB.IPCB_Accordion, RT_PCB.IPCB_Primitive
{
    /// <summary>
    /// UnmanagedType.Interface passes the board as a raw COM interface pointer. On return the
    /// runtime wraps it in a runtime callable wrapper and handles AddRef and Release. A null
    /// pointer from the host arrives as null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Board GetState_Board();

    RT_PCB.TObjectId GetState_ObjectID();

    RT_PCB.TV6_Layer GetState_Layer();

    /// <summary>
    /// I1 marshals the bool as a single byte. The default for interop bool is a four-byte Win32
    /// BOOL. Dropping the attribute from any getter or setter in this file makes one side read or
    /// write the wrong width.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Selected();
    /// <summary>
    /// Each getter and setter pair takes two adjacent slots. The setter's parameter uses the same
    /// one-byte marshalling, so both directions agree on the width of the flag.
    /// </summary>
    void SetState_Selected([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argb);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsPreRoute();
    void SetState_IsPreRoute([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argb);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InSelectionMemory(System.Int32 argIndex);
    void SetState_InSelectionMemory(System.Int32 argIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PadCacheRobotFlag();
    void SetState_PadCacheRobotFlag([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled();
    void SetState_Enabled([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Each Enabled variant is its own pair of slots. Nothing in this declaration links them, so
    /// setting one says nothing here about the values the others report.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_Direct();
    void SetState_Enabled_Direct([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vNet();
    void SetState_Enabled_vNet([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vPolygon();
    void SetState_Enabled_vPolygon([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vComponent();
    void SetState_Enabled_vComponent([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vCoordinate();
    void SetState_Enabled_vCoordinate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Enabled_vDimension();
    void SetState_Enabled_vDimension([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Used();
    void SetState_Used([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_DRCError();
    void SetState_DRCError([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The three MiscFlag pairs carry no meaning in this declaration. What each flag stands for is
    /// settled between the implementing object and its callers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_MiscFlag1();
    void SetState_MiscFlag1([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_MiscFlag2();
    void SetState_MiscFlag2([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_MiscFlag3();
    void SetState_MiscFlag3([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_EnableDraw();
    void SetState_EnableDraw([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Moveable();
    void SetState_Moveable([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_UserRouted();
    void SetState_UserRouted([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_TearDrop();
    void SetState_TearDrop([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTenting();
    void SetState_IsTenting([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTenting_Top();
    void SetState_IsTenting_Top([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTenting_Bottom();
    void SetState_IsTenting_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTestPoint_Top();
    void SetState_IsTestPoint_Top([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsTestPoint_Bottom();
    void SetState_IsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsAssyTestPoint_Top();
    void SetState_IsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsAssyTestPoint_Bottom();
    void SetState_IsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsKeepout();
    void SetState_IsKeepout([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_AllowGlobalEdit();
    void SetState_AllowGlobalEdit([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PolygonOutline();
    void SetState_PolygonOutline([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InBoard();
    void SetState_InBoard([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InPolygon();
    void SetState_InPolygon([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InComponent();
    void SetState_InComponent([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InNet();
    void SetState_InNet([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InCoordinate();
    void SetState_InCoordinate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InDimension();
    void SetState_InDimension([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_DrawAsPreview();
    void SetState_DrawAsPreview([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// This flag has only a getter; no matching setter is declared anywhere in the interface.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsElectricalPrim();
    /// <summary>
    /// The Board and Layer setters sit here, far from their getters near the top. Because slot
    /// order is fixed, they cannot be moved next to the getters for tidiness.
    /// </summary>
    void SetState_Board([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard);
    void SetState_Layer(RT_PCB.TV6_Layer argLayer);
    /// <summary>
    /// With no MarshalAs, a string return in a COM interface defaults to a BSTR. The runtime copies
    /// it into a managed string and frees the native BSTR, so callers hold no native memory.
    /// </summary>
    System.String GetState_ObjectIDString();
    System.String GetState_Identifier();
    System.String GetState_DescriptorString();
    System.String GetState_DetailString();
    System.String GetState_UniqueId();
    System.String GetState_Handle();
    /// <summary>
    /// InAttribute marks the string as input only. Any change the callee makes to the buffer is not
    /// copied back into managed code.
    /// </summary>
    void SetState_UniqueID([System.Runtime.InteropServices.InAttribute()] System.String argValue);
    /// <summary>
    /// The index is a two-byte UInt16, while the union index below is a four-byte Int32. The widths
    /// must match the native signatures exactly, and an index above 65535 cannot be passed here.
    /// </summary>
    System.UInt16 GetState_Index();
    void SetState_Index(System.UInt16 argIndex);
    System.Int32 GetState_UnionIndex();
    void SetState_UnionIndex(System.Int32 argValue);
    /// <summary>
    /// From here to the power-plane relief expansion there are only getters for plane connection,
    /// relief and mask values. This interface cannot change them, and it states no units for the
    /// Int32 results.
    /// </summary>
    RT_PCB.TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
    System.Int32 GetState_ReliefConductorWidth();
    System.Int32 GetState_ReliefEntries();
    System.Int32 GetState_ReliefAirGap();
    System.Int32 GetState_PasteMaskExpansion();
    System.Int32 GetState_SolderMaskExpansion();
    System.Int32 GetState_PowerPlaneClearance();
    System.Int32 GetState_PowerPlaneReliefExpansion();

    /// <summary>
    /// The owner getters for net, component, polygon, coordinate and dimension all return interface
    /// pointers. A primitive without such an owner comes back as null through the standard
    /// marshaller, so callers should test the result before use.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Net GetState_Net();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Component GetState_Component();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Polygon GetState_Polygon();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Coordinate GetState_Coordinate();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Dimension GetState_Dimension();

    RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    /// <summary>
    /// These setters hand interface pointers to the host. The runtime passes the underlying COM
    /// pointer of each wrapper, and what the host keeps and for how long is up to the host.
    /// </summary>
    void SetState_Net([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Net argValue);
    void SetState_Component([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Component argValue);
    void SetState_Polygon([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Polygon argValue);
    void SetState_Coordinate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Coordinate argValue);
    void SetState_Dimension([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Dimension argValue);
    /// <summary>
    /// IntPtr is returned as a plain pointer-sized number. The runtime does no reference counting
    /// on it and ties no lifetime to it, so it stays meaningful only while the object behind it
    /// lives.
    /// </summary>
    public System.IntPtr I_ObjectAddress();

    /// <summary>
    /// TCoordRect is returned by value. Its field layout must match the native struct byte for
    /// byte, and the same holds for the other two bounding-rectangle methods and the children
    /// variant below.
    /// </summary>
    public Basic.TCoordRect BoundingRectangle();

    public Basic.TCoordRect BoundingRectangleForSelection();

    public Basic.TCoordRect BoundingRectangleForPainting();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    public bool IsHidden();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    public bool IsFreePrimitive();

    /// <summary>
    /// The save check takes a file-format version value, so one primitive can report different
    /// answers for different target versions.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    public bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argVer);

    public void MoveByXY(System.Int32 argX, System.Int32 argY);

    public void MoveToXY(System.Int32 argX, System.Int32 argY);

    public void RotateBy(System.Double argngle);

    /// <summary>
    /// FlipXY and Mirror share one signature, an Int32 axis plus a TMirrorOperation. They are
    /// separate slots all the same, and swapping their order would swap which native method each
    /// name calls.
    /// </summary>
    public void FlipXY(System.Int32 argxis, RT_PCB.TMirrorOperation argMirrOp);

    public void Mirror(System.Int32 argxis, RT_PCB.TMirrorOperation argMirrOp);

    public void SwapLayerPairs();

    public void GraphicallyInvalidate();

    /// <summary>
    /// BeginModify, EndModify and CancelModify are parameterless slots. The interface enforces no
    /// pairing or order among them, so any bracketing rule is part of the implementing object's
    /// contract.
    /// </summary>
    public void BeginModify();

    public void EndModify();

    public void CancelModify();
    /// <summary>
    /// A StringBuilder marshalled as LPWStr is passed as a wide-character buffer sized from its
    /// current capacity. The callee writes into that buffer and the result is copied back, so the
    /// capacity must be large enough before the call.
    /// </summary>
    public void Export_ToParameters([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);

    public System.Int32 RequiredParamterSpace();

    /// <summary>
    /// The V7 layer accessors use Basic.TV7_Layer, while the earlier Layer pair uses
    /// RT_PCB.TV6_Layer. Both forms are exposed, and this declaration does not define how they map
    /// to each other.
    /// </summary>
    public void SetState_V7Layer(Basic.TV7_Layer argL);

    public Basic.TV7_Layer GetState_V7Layer();

    public Basic.TCoordRect BoundingRectangleChildren();

    /// <summary>
    /// Replicate returns a primitive as an interface pointer. The caller receives a wrapper around
    /// whatever object the host hands back.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public RT_PCB.IPCB_Primitive Replicate();

    /// <summary>
    /// The preview setter mixes a one-byte bool, a UInt32, four-byte Singles and Int32s. Every
    /// parameter type and its position must match the native signature, because the arguments are
    /// laid out on the stack in exactly this order.
    /// </summary>
    public void SetState_Preview([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argz, System.Int32 argHeight, System.Single argsx, System.Single argsy, System.Single argSZ);
    /// <summary>
    /// The accordion-specific members start here, after the primitive members. The four Int32
    /// getters are read-only, while maximum amplitude, amplitude increment, gap and gap increment
    /// also get setters below.
    /// </summary>
    System.Int32 GetState_EstimateLength();
    System.Int32 GetState_ConnecitonLength();
    System.Int32 GetState_MaxAmplitude();
    System.Int32 GetState_AmplitudeIncrement();
    System.Int32 GetState_Gap();
    System.Int32 GetState_GapIncrement();
    RT_PCB.TAccordionStyle GetState_Style();
    void SetState_MaxAmplitude(System.Int32 argValue);
    void SetState_AmplitudeIncrement(System.Int32 argValue);
    void SetState_Gap(System.Int32 argValue);
    void SetState_GapIncrement(System.Int32 argValue);
    void SetState_Style(RT_PCB.TAccordionStyle argValue);
    /// <summary>
    /// The primitive is passed in only, as an interface pointer, and nothing is returned. Any
    /// change to the accordion's net happens inside the implementing object.
    /// </summary>
    void UpdateNetByPrimitive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_AccordionMakerSettings GetState_Settings();

    /// <summary>
    /// Rebuild reports its outcome as a one-byte bool. A failing HRESULT from the native side would
    /// raise an exception instead of returning false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Rebuild();

    /// <summary>
    /// IContainer carries no RT_PCB prefix, unlike the types around it. It therefore resolves
    /// through this file's own namespace or its usings.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IContainer GetState_SegmentsToTune();

    /// <summary>
    /// Start and end points travel as TCoordPoint structs by value, both out and in. The struct
    /// layout must match the native definition.
    /// </summary>
    RT_PCB.TCoordPoint GetState_StartPoint();

    RT_PCB.TCoordPoint GetState_EndPoint();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive GetState_SeedPrimitive();
    void SetState_StartPoint(RT_PCB.TCoordPoint argValue);
    void SetState_EndPoint(RT_PCB.TCoordPoint argValue);
    /// <summary>
    /// The primitive list is reached by count and index. Callers iterate from 0 to PrimListCount
    /// minus 1. Managed code checks no bounds, and RemovePrimList and AddToPrimList change the
    /// count that later calls observe.
    /// </summary>
    System.Int32 PrimListCount();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive PrimListAt(System.Int32 argI);
    void RemovePrimList();
    void AddToPrimList([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
    /// <summary>
    /// The left/right segment index is keyed by a one-byte bool. One argument therefore selects
    /// between two stored Int32 indices, and the getter and setter must pass the same flag to
    /// address the same one.
    /// </summary>
    System.Int32 GetState_LeftRightSegmentInd([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argRight);
    void SetState_LeftRightSegmentInd([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argRight, System.Int32 argInd);
    /// <summary>
    /// SetState_Valid sits here, while GetState_Valid comes much later. The slot positions are
    /// fixed, so the pair cannot be brought together.
    /// </summary>
    void SetState_Valid([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsDiffPair();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsInternal();
    /// <summary>
    /// Lengths are handed to the object by value, and nothing comes back. The diff-pair variant
    /// adds the second signal's signal and routed lengths as its third and fourth arguments.
    /// </summary>
    void ReportLengths(System.Int32 argSignalLength, System.Int32 argRoutedLength);
    void ReportLengthsDiffPair(System.Int32 argSignalLength, System.Int32 argRoutedLength, System.Int32 argDiffPairSignalLength, System.Int32 argDiffPairRoutedLength);
    System.Int32 GetState_AccordionLength();
    void SetState_SeedPrimitive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
    void UpdateLayer([System.Runtime.InteropServices.InAttribute()] Basic.TV7_Layer argLayer);
    void UpdateAfterStateChanged();
    /// <summary>
    /// The central line and bounding polygon are also available as shapes through the Ex getters at
    /// the end. These two string forms are separate slots, and this declaration does not tie the
    /// two forms together.
    /// </summary>
    System.String GetState_CentralLineData();
    System.String GetState_BoundingPolygonData();
    /// <summary>
    /// Serialize returns the state as a string, and Deserialize takes one back in only. HashedState
    /// returns a further string, and how it relates to the serialized form is decided by the
    /// implementing object.
    /// </summary>
    System.String Serialize();
    void Deserialize([System.Runtime.InteropServices.InAttribute()] System.String argData);
    System.String HashedState();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Valid();
    /// <summary>
    /// This setter pairs with the IsInternal getter declared earlier, and the AccordionLength
    /// setter below pairs with its getter further up. Both kept their declared positions.
    /// </summary>
    void SetState_IsInternal([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
    void SetState_AccordionLength(System.Int32 argValue);

    /// <summary>
    /// The two Ex getters close this interface. The same two signatures open
    /// IPCB_Accordion_SaveLoadParameters below, but each interface has its own vtable, so the slots
    /// do not coincide.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_PolygonalShape GetState_BoundingPolygonEx();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_PolygonalShape GetState_CentralLineEx();
}

/// <summary>
/// Groups the accordion members used when saving and loading: union board, primitive-to-net
/// mapping, the accordion and segments-to-tune lists, the other net and a separator index. It is a
/// separate interface with its own Guid, so callers obtain it by a cast or QueryInterface on the
/// object. Its slot order is fixed just as in the interface above.
/// </summary>
[System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("50A0A2E3-09D0-4C9E-9337-EDD2C33761B2")]
public interface IPCB_Accordion_SaveLoadParameters
{
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_PolygonalShape GetState_BoundingPolygonEx();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_PolygonalShape GetState_CentralLineEx();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Board GetState_UnionBoard();
    void SetState_UnionBoard([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Board argValue);
    /// <summary>
    /// Both the primitive and the net name are passed in only. The name goes as a BSTR by default,
    /// so its text is copied on each call.
    /// </summary>
    void AddToPrimitiveToNetMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive, [System.Runtime.InteropServices.InAttribute()] System.String argNetName);
    /// <summary>
    /// The accordion list follows a count, at, clear, add pattern, and AccordionListAt takes an
    /// index from 0 to count minus 1. Managed code does no bounds check, and Clear resets the count
    /// seen by later calls.
    /// </summary>
    System.Int32 AccordionListCount();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive AccordionListAt(System.Int32 argIndex);
    void AccordionListClear();
    void AddToAccordionList([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
    /// <summary>
    /// The segments-to-tune list repeats the same count, at, clear and add pattern with its own
    /// storage.
    /// </summary>
    System.Int32 SegmentsToTuneCount();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive SegmentsToTuneAt(System.Int32 argIndex);
    void SegmentsToTuneClear();
    void AddToSegmentsToTune([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
    /// <summary>
    /// The diff-pair flag is marshalled as one byte, like every other bool here.
    /// </summary>
    void EnsureSettingsControllerCreated([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argIsDiffPair);
    /// <summary>
    /// These parameterless methods and the two after GetState_OtherNet still occupy vtable slots.
    /// Deleting or reordering them would shift GetState_OtherNet, SetState_OtherNet and the
    /// separator index into the wrong slots.
    /// </summary>
    void DoNotUse_GetState_NetName_14();
    void DoNotUse_SetState_NetName_15();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Net GetState_OtherNet();
    void SetState_OtherNet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Net argValue);
    void DoNotUse_GetState_OtherNetName_18();
    void DoNotUse_SetState_OtherNetName_19();
    /// <summary>
    /// The separator index is a plain Int32 get and set pair, and the interface places no range on
    /// it.
    /// </summary>
    System.Int32 GetState_SeparatorInd();
    void SetState_SeparatorInd(System.Int32 argValue);
}

/// <summary>
/// Lets managed code and the router exchange commands: add, remove and replace primitives on the
/// board, query the routed path, and read router state such as width, layers, flags and per-route
/// targets. Each primitive is passed as an interface pointer.
/// </summary>
[System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("F0831499-190D-4429-8B4A-6803D583FC7E")]
public interface IPCB_AdvanceRouteCommands
{
    /// <summary>
    /// The new primitive is passed together with the primitives before and after it, all three in
    /// only. Where and how the links are recorded is left to the implementing object.
    /// </summary>
    void AddPrimitiveToBoard([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argBackConnectedPrim, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimToAdd, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argForwardConnectedPrim);
    void RemovePrimitiveFromBoard([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
    /// <summary>
    /// Primitives are passed as two groups, one to remove and one to add, in a single call.
    /// </summary>
    void ReplaceConnectedPrimitivesInBoard([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Group argPrimitivesToRemove, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Group argPrimitivesToAdd);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Group GetRoutedPath();

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsPushablePrimitive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
    /// <summary>
    /// The back and forward links are keyed by the primitive in the first argument. The getter
    /// takes that same primitive and returns the one linked to it, so set and get must use the same
    /// key object.
    /// </summary>
    void SetState_BackConnectedPrim([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argBackPrimitive);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive GetState_BackConnectedPrim([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
    void SetState_ForwardConnectedPrim([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argForwardPrimitive);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive GetState_ForwardConnectedPrim([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
    /// <summary>
    /// The width is returned as an Int32 per primitive, with no units stated in this declaration.
    /// </summary>
    System.Int32 GetWidthFromRouter([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsUsingAlternativeTargets();
    /// <summary>
    /// The current layer is available as a TV6_Layer here and as a Basic.TV7_Layer in the last
    /// method, in two slots.
    /// </summary>
    RT_PCB.TV6_Layer GetCurrentLayerFromRouter();

    /// <summary>
    /// The ref struct is passed by pointer. The callee may read the incoming point and write a new
    /// one, and whatever it writes is copied back into the caller's variable alongside the bool
    /// result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetTargetPointForRoute(System.Int32 argRouteIndex, ref RT_PCB.TCoordPoint argTargetPoint);
    System.Int32 GetRoutingFlags();

    /// <summary>
    /// The target primitive is chosen by route index, the same index used by
    /// GetTargetPointForRoute. Managed code checks no range.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive GetTargetPrimitiveForRoute(System.Int32 argRouteIndex);
    Basic.TV7_Layer GetCurrentV7LayerFromRouter();
}

/// <summary>
/// Lets the router hand its parameters to managed code: the start primitive for a single route, the
/// start primitives and count for multiple routes, and two timestamps.
/// </summary>
[System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("2FB76A8A-FBEC-40EA-A58E-5FE0974E9788")]
public interface IPCB_AdvanceRouteParameters
{
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Primitive GetSingleRouteStartPrimitive();
    /// <summary>
    /// Both stamps are unsigned 32-bit. Differences between them should be taken in unsigned
    /// arithmetic, because a cast to Int32 turns values above Int32.MaxValue negative.
    /// </summary>
    System.UInt32 GetLastHardCommitTimeStamp();
    System.UInt32 GetStartChangeTimeStamp();

    /// <summary>
    /// The start primitives come back as one group interface pointer, and the count is read through
    /// a separate slot.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Group GetMultiRouteStartPrimitives();
    System.Int32 GetMultiRoutesCount();
}

/// <summary>
/// Exposes one Int32 get and set pair for an arc's sub-polygon index during save and load. It has
/// its own Guid and vtable, so it is reached by QueryInterface on the arc object.
/// </summary>
[System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("E850CB86-F7CC-4015-9417-22C2FA0B388C")]
public interface IPCB_Arc_SaveLoadParameters
{
    System.Int32 GetState_SubPolyIndex();
    void SetState_SubPolyIndex(System.Int32 argValue);
}
