/*
 * Declares the COM contract through which managed code drives a schematic harness cable object,
 * calling it through IUnknown vtable slots rather than IDispatch. The members cover several areas:
 * identity and text, container operations for adding, removing and iterating child objects,
 * import, copy and replication, shared graphical and error state, rectangle geometry, orientation
 * and designator state, and queries over connected wires. Members already declared by the base
 * interfaces are declared again here because an IUnknown-based interop interface's vtable holds
 * only its own members, in declaration order. Strings cross as BSTR and objects as interface
 * pointers, and most booleans cross as single bytes.
 */
using Basic;
using rt_basic;
using RT_Workspace;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
 
namespace Rt_Schematic {
/// <summary>
/// The GUID identifies this interface to COM, and each slot is bound by position. Changing the GUID
/// or reordering, inserting or removing members shifts calls onto the wrong native method.
/// </summary>
[ComVisible(true)]
[Guid("ADAA1F8D-EB8D-4FF8-9C28-3DF99EA95D97")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISch_HarnessCable : ISch_Rectangle, ISch_GraphicalObject, ISch_BasicContainer {
    /// <summary>
    /// The [In] direction marshals the BSTR only toward the native side, so nothing written into it
    /// there comes back to the caller.
    /// </summary>
    void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    TObjectId GetState_ObjectId();
    /// <summary>
    /// Interface returns arrive as COM interface pointers wrapped in runtime callable wrappers, and
    /// a null pointer comes back as null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer GetState_SchBasicContainer();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Document GetState_OwnerSchDocument();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Text();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Handle();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_UniqueId();
    void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    /// <summary>
    /// The iterator returned here is a native object. It is handed back to SchIterator_Destroy,
    /// which receives the caller's variable by reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Iterator SchIterator_Create();
    /// <summary>
    /// Passing by ref gives the native side the address of the caller's variable, so it can
    /// overwrite that reference when it destroys the iterator.
    /// </summary>
    void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
    void DeleteAll();
    void FreeAllContainedObjects();
    void SetState_Default(TUnitSystem argUnit);
    /// <summary>
    /// I1 marshals the result as a one-byte boolean. Without it, the runtime would read a four-byte
    /// Win32 BOOL and the widths would not match the native return.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromUser();
    void PreProcess_Import_FromUser();
    void PostProcess_Import_FromUser();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_IdentifierString();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptionString();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer Replicate();
    /// <summary>
    /// The target container is passed in, and this object copies into it rather than producing a
    /// new one as Replicate does.
    /// </summary>
    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);
    [return: MarshalAs(UnmanagedType.BStr)]
    string ExportToParameters();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argName);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_WiringDiagramOriginUniqueId();
    TLocation GetState_Location();
    /// <summary>
    /// Colors cross as raw 32-bit unsigned values with no conversion on the managed side.
    /// </summary>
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
    TErrorKind GetState_ErrorKind();
    uint GetState_ErrorColor();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DisplayError();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ErrorString();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CompilationMasked();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_GraphicallyLocked();
    void SetState_Location(TLocation argLocation);
    void SetState_Color(uint argColor);
    void SetState_AreaColor(uint argColor);
    void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);
    void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);
    void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);
    void SetState_OwnerPartId(int argValue);
    void SetState_OwnerPartDisplayMode(byte argValue);
    void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_ErrorKind(TErrorKind argValue);
    void SetState_ErrorColor(uint argValue);
    void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_ErrorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
    void RotateBy90(TLocation argCenter, TRotationBy90 arg);
    void MoveByXY(int argX, int argY);
    void MoveToXY(int argX, int argY);
    void Mirror(TLocation argxis);
    void SetState_xSizeySize();
    void GraphicallyInvalidate();
    TCoordRect BoundingRectangle();
    TCoordRect BoundingRectangle_Full();
    /// <summary>
    /// Unlike the other booleans here, argtEnd uses UnmanagedType.Bool, a four-byte value, so the
    /// native signature must take a full BOOL at this position.
    /// </summary>
    void AddErrorString([In][MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);
    void ResetErrorFields();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHash();
    void SetState_Corner(TLocation argLocation);
    void SetState_LineStyle(TLineStyle argValue);
    void SetState_LineWidth(TSize argSize);
    void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argB);
    void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argB);
    TLocation GetState_Corner();
    TLineStyle GetState_LineStyle();
    TSize GetState_LineWidth();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsSolid();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Transparent();
    void SetState_Orientation(TRotationBy90 argRotationBy90);
    void SetState_DesignatorLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_ComponentKind(TComponentKind argValue);
    TRotationBy90 GetState_Orientation();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Designator GetState_SchDesignator();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchComment();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchDescription();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DesignatorLocked();
    TComponentKind GetState_ComponentKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedWireUniqueId(int argIndex);
    int GetState_ConnectedWiresUniqueIdsCount();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyWire();
    /// <summary>
    /// The combined wire ids have their own indexed getter and count, kept separate from the plain
    /// connected-wire pair above.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_CombinedConnectedWireUniqueId(int argIndex);
    int GetState_CombinedConnectedWiresUniqueIdsCount();
}
}
