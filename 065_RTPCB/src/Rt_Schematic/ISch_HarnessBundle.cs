/*
 * Declares the COM contract through which managed code drives a native harness bundle object in a
 * schematic. Each call crosses into unmanaged code, with strings passed as BSTRs, objects as
 * interface pointers and booleans mostly as single bytes. The interface derives from the wire,
 * polyline, polygon, graphical-object and container contracts and restates their members. One
 * reference therefore covers identity, container management, graphical state, vertex editing,
 * length and connection queries, designator access and highlighting. Methods are bound by vtable
 * slot, not by name, so the order of declarations must match the native layout exactly.
 */
namespace Rt_Schematic;

using global::System.Runtime.InteropServices;
using global::Rt_Schematic;

/// <summary>
/// ComVisible with InterfaceIsIUnknown makes this a plain vtable interface with no IDispatch
/// support. The Guid is the interface identifier used when the native object is queried for this
/// contract, so changing it makes casting a native object to this interface fail.
/// </summary>
[ComVisible(true)]
[InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[Guid("E8EB5D70-259A-4AAC-A4E5-7DDDB3365E0E")]
public interface ISch_HarnessBundle : ISch_Wire, ISch_BasicPolyline, ISch_Polygon, ISch_GraphicalObject, ISch_BasicContainer
{
    /// <summary>
    /// In IUnknown-based interop the runtime builds the vtable only from members declared in this
    /// body, in declaration order. The members of the base interfaces are therefore restated here,
    /// starting with the container ones. Inserting, removing or reordering any line below shifts
    /// every later slot and calls the wrong native method.
    /// </summary>
    void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    TObjectId GetState_ObjectId();

    [return: MarshalAs(UnmanagedType.Interface)]
    global::Rt_Schematic.ISch_BasicContainer GetState_SchBasicContainer();

    [return: MarshalAs(UnmanagedType.Interface)]
    global::Rt_Schematic.ISch_Document GetState_OwnerSchDocument();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Text();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Handle();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_UniqueId();

    void AddSchObject([MarshalAs(UnmanagedType.Interface)] global::Rt_Schematic.ISch_BasicContainer argObject);

    void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] global::Rt_Schematic.ISch_BasicContainer argObject);

    void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] global::Rt_Schematic.ISch_BasicContainer argObject);

    [return: MarshalAs(UnmanagedType.Interface)]
    global::Rt_Schematic.ISch_Iterator SchIterator_Create();

    /// <summary>
    /// The iterator is passed by ref, so after the call the caller's variable may hold a value
    /// written back by the native side.
    /// </summary>
    void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref global::Rt_Schematic.ISch_Iterator argIterator);

    void DeleteAll();

    void FreeAllContainedObjects();

    void SetState_Default(TUnitSystem argUnit);

    /// <summary>
    /// UnmanagedType.I1 marshals the result as a one-byte boolean. This is the convention for every
    /// bool in this interface except the second argument of AddErrorString.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromUser();

    void PreProcess_Import_FromUser();

    void PostProcess_Import_FromUser();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_IdentifierString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptionString();

    /// <summary>
    /// The copy comes back typed only as the base container contract. Getting this interface on it
    /// needs a cast, which performs a QueryInterface on the native object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    global::Rt_Schematic.ISch_BasicContainer Replicate();

    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] global::Rt_Schematic.ISch_BasicContainer argContainer);

    [return: MarshalAs(UnmanagedType.BStr)]
    string ExportToParameters();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argName);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_WiringDiagramOriginUniqueId();

    rt_basic.TLocation GetState_Location();

    uint GetState_Color();

    uint GetState_AreaColor();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Selection();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_EnableDraw();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Disabled();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Dimmed();

    int GetState_OwnerPartId();

    byte GetState_OwnerPartDisplayMode();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LiveHighlightValue();

    global::RT_Workspace.TErrorKind GetState_ErrorKind();

    uint GetState_ErrorColor();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DisplayError();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ErrorString();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CompilationMasked();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_GraphicallyLocked();

    void SetState_Location(rt_basic.TLocation argLocation);

    void SetState_Color(uint argColor);

    void SetState_AreaColor(uint argColor);

    void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

    void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

    void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

    void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

    void SetState_OwnerPartId(int argValue);

    void SetState_OwnerPartDisplayMode(byte argValue);

    void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_ErrorKind(global::RT_Workspace.TErrorKind argValue);

    void SetState_ErrorColor(uint argValue);

    void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_ErrorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

    void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);

    /// <summary>
    /// Moves take 32-bit integer offsets and targets, whereas the length members further down use
    /// 64-bit long values.
    /// </summary>
    void MoveByXY(int argX, int argY);

    void MoveToXY(int argX, int argY);

    void Mirror(rt_basic.TLocation argxis);

    void SetState_xSizeySize();

    void GraphicallyInvalidate();

    Basic.TCoordRect BoundingRectangle();

    Basic.TCoordRect BoundingRectangle_Full();

    /// <summary>
    /// Unlike every other boolean here, this flag is marshalled as UnmanagedType.Bool, a four-byte
    /// value, so the native parameter it lands in is 32 bits wide.
    /// </summary>
    void AddErrorString([In][MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);

    void ResetErrorFields();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHash();

    void SetState_LineWidth(TSize argValue);

    void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_Vertex(int argI, rt_basic.TLocation argLocation);

    void SetState_VerticesCount(int argValue);

    void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argB);

    TSize GetState_LineWidth();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsSolid();

    rt_basic.TLocation GetState_Vertex(int argI);

    int GetState_VerticesCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Transparent();

    [return: MarshalAs(UnmanagedType.I1)]
    bool InsertVertex(int argIndex);

    /// <summary>
    /// The index is passed by ref, so the native call can change the caller's value. The bool
    /// result is reported separately from that index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool RemoveVertex(ref int argIndex);

    void ClearAllVertices();

    void SetState_LineStyle(TLineStyle argValue);

    TLineStyle GetState_LineStyle();

    void SetState_CompilationMaskedSegment(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CompilationMaskedSegment(int argIndex);

    void SetState_AutoWire([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_EditingEndPoint([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_UnderlineColor(uint argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AutoWire();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_EditingEndPoint();

    uint GetState_UnderlineColor();

    void OrderCrossOverArray();

    void ResetCompilationMaskedSegments();

    void SetState_Length(long argLength);

    long GetState_Length();

    long GetState_DrawnLength();

    void SetState_IsLengthSetManually([MarshalAs(UnmanagedType.I1)] bool argIsLengthSetManually);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsLengthSetManually();

    void SetState_ShowBreakSymbol([MarshalAs(UnmanagedType.I1)] bool argShowBreakSymbol);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowBreakSymbol();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_EndVertex1ConnectedConnectionPointUniqueId();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEndVertex1ConnectedToAnyConnectionPoint();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_EndVertex2ConnectedConnectionPointUniqueId();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEndVertex2ConnectedToAnyConnectionPoint();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsHighlighted();

    void SetState_DesignatorLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Designator GetState_SchDesignator();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchComment();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DesignatorLocked();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchLength();

    /// <summary>
    /// The colour is a packed 32-bit unsigned value like the other colour members here, and its
    /// parameter name gives the channel order as BGR.
    /// </summary>
    void HighlightBundle(uint argHighlightColorBGR);

    void RemoveHighlight();
}
