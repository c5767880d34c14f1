/*
 * Declares a COM view of a harness logical signal, a line-shaped schematic object reached through
 * IUnknown, so callers on both sides of the boundary address each member by its vtable slot. .NET
 * COM interop does not place inherited interface members in a derived interface's vtable, so the
 * shared container and graphical members are declared again here before the line, connection and
 * display queries. Strings cross as BSTRs and most flags as single bytes, and each declared
 * marshaling must match the native signature exactly.
 */
namespace Rt_Schematic;

using global::System.Runtime.InteropServices;

/// <summary>
/// Deriving from IUnknown only means there is no IDispatch late binding: callers use the
/// early-bound vtable, and the Guid is the identity requested through QueryInterface.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FCFC44EA-45EE-4AB3-8C6C-FC59488AA0DF")]
public interface ISch_HarnessLogicalSignal : ISch_Line, ISch_GraphicalObject, ISch_BasicContainer
{
    /// <summary>
    /// Declaration order defines slot order, so reordering, inserting or removing any member here
    /// shifts every later slot and makes callers reach the wrong native method.
    /// </summary>
    void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    TObjectId GetState_ObjectId();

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

    /// <summary>
    /// Container objects are passed as raw interface pointers, so any COM object implementing
    /// ISch_BasicContainer can be handed in, not only managed ones.
    /// </summary>
    void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

    void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

    void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Iterator SchIterator_Create();

    /// <summary>
    /// The iterator is taken by reference, so the implementation can write a new value back into
    /// the caller's variable when the call returns.
    /// </summary>
    void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

    void DeleteAll();

    void FreeAllContainedObjects();

    void SetState_Default(TUnitSystem argUnit);

    /// <summary>
    /// I1 marshals the result as one byte, zero for false and nonzero for true, instead of the
    /// wider default boolean type; the native return must be one byte as well.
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

    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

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

    RT_Workspace.TErrorKind GetState_ErrorKind();

    uint GetState_ErrorColor();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DisplayError();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ErrorString();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CompilationMasked();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_GraphicallyLocked();

    /// <summary>
    /// From here the setters mirror the getters above one for one, each in its own slot, so a
    /// getter and its setter can't be merged without moving every later member.
    /// </summary>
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

    void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);

    void SetState_ErrorColor(uint argValue);

    void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_ErrorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

    void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);

    void MoveByXY(int argX, int argY);

    void MoveToXY(int argX, int argY);

    void Mirror(rt_basic.TLocation argxis);

    /// <summary>
    /// Takes no argument, so any size it sets comes from the object's own state.
    /// </summary>
    void SetState_xSizeySize();

    void GraphicallyInvalidate();

    Basic.TCoordRect BoundingRectangle();

    Basic.TCoordRect BoundingRectangle_Full();

    /// <summary>
    /// Unlike the one-byte flags elsewhere, argtEnd is marshaled as a four-byte Win32 BOOL, so the
    /// native parameter must have that width.
    /// </summary>
    void AddErrorString([In][MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);

    void ResetErrorFields();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHash();

    /// <summary>
    /// The line's own members come after GetHash, so their slots follow all the shared ones.
    /// </summary>
    rt_basic.TLocation GetState_Corner();

    TSize GetState_LineWidth();

    TLineStyle GetState_LineStyle();

    void SetState_Corner(rt_basic.TLocation argLocation);

    void SetState_LineWidth(TSize argSize);

    void SetState_LineStyle(TLineStyle argStyle);

    /// <summary>
    /// Each connection's component and pin come back as separate BSTRs; the marshaler copies each
    /// into a managed string and frees the native one.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Connection1Comp();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Connection2Comp();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Connection1Pin();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Connection2Pin();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsFullyConnected();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();

    int GetState_FontId();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Visible();
}
