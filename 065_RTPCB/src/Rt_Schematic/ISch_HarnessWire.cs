/*
 * Declares the COM interface, bound through IUnknown under a fixed GUID, for a wire object that
 * combines polyline geometry, graphical state, container behaviour and designator and comment
 * ownership, plus queries for the IDs of objects attached at its ends and along it. The members of
 * each base interface are restated in sequence, since an IUnknown-based COM interface in .NET
 * exposes only its own declared members in its vtable. Calls reach native code by slot position,
 * so inserting, removing or reordering any member here breaks every call after it unless the
 * native side changes identically. Strings cross as BSTRs and most booleans as single bytes.
 */
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_Workspace;

namespace Rt_Schematic;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("38B922A5-C9E3-4777-88FA-BAFFF807CDA7")]
public interface ISch_HarnessWire : ISch_Wire, ISch_BasicPolyline, ISch_Polygon, ISch_GraphicalObject, ISch_BasicContainer, ISch_HarnessDesignatorAndCommentOwner
{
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

    void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Iterator SchIterator_Create();

    void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
    void DeleteAll();
    void FreeAllContainedObjects();
    void SetState_Default(TUnitSystem argUnit);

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

    /// <summary>
    /// From here the graphical-object members are restated, getters before setters; only a member's
    /// position decides which native slot a call reaches, not its name.
    /// </summary>
    TLocation GetState_Location();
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

    /// <summary>
    /// The owner part ID is a 32-bit int while the display mode is a single byte; changing either
    /// C# type changes the size the native side reads.
    /// </summary>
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
    /// Unlike the other boolean parameters, argtEnd is marshalled as UnmanagedType.Bool, a
    /// four-byte Win32 BOOL rather than a one-byte I1, so the native signature must take a 32-bit
    /// value here.
    /// </summary>
    void AddErrorString(
        [In][MarshalAs(UnmanagedType.BStr)] string argErrorString,
        [MarshalAs(UnmanagedType.Bool)] bool argtEnd);

    void ResetErrorFields();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHash();

    /// <summary>
    /// SetState_VerticesCount and SetState_Vertex are separate calls, so a caller sets the count
    /// and each point independently; the interface states no index base or range, so bounds should
    /// come from GetState_VerticesCount.
    /// </summary>
    void SetState_LineWidth(TSize argValue);
    void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_Vertex(int argI, TLocation argLocation);
    void SetState_VerticesCount(int argValue);
    void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argB);

    TSize GetState_LineWidth();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsSolid();

    TLocation GetState_Vertex(int argI);
    int GetState_VerticesCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Transparent();

    /// <summary>
    /// InsertVertex reports success as a one-byte bool; check it instead of assuming the vertex
    /// count grew.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool InsertVertex(int argIndex);

    /// <summary>
    /// RemoveVertex takes the index by reference, so the native side can write a changed index back
    /// into the caller's variable; re-read it after the call before using it again.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool RemoveVertex(ref int argIndex);

    void ClearAllVertices();
    void SetState_LineStyle(TLineStyle argValue);
    TLineStyle GetState_LineStyle();

    /// <summary>
    /// Compilation masking can be set per segment by index, separate from the whole-object flag
    /// read through GetState_CompilationMasked.
    /// </summary>
    void SetState_CompilationMaskedSegment(
        int argIndex,
        [MarshalAs(UnmanagedType.I1)] bool argValue);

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
    uint GetState_SecondaryColor();
    uint GetState_TertiaryColor();
    uint GetState_BorderColor();

    /// <summary>
    /// Each wire end has its own pair of calls: one returns the unique ID of the object at that end
    /// as a BSTR, the other a one-byte bool saying whether anything is attached there.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_EndVertex1ConnectedObjectUniqueId();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEndVertex1ConnectedToAnyObject();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_EndVertex2ConnectedObjectUniqueId();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEndVertex2ConnectedToAnyObject();

    /// <summary>
    /// Inline splices, wire labels, shields, twists and cables each follow the same three-call
    /// pattern of an indexed ID getter, a count and an any-connected flag; indexes passed to the
    /// getter should be bounded by the matching count.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedInlineSpliceUniqueId(int argIndex);

    int GetState_ConnectedInlineSplicesUniqueIdsCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyInlineSplice();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedWireLabelUniqueId(int argIndex);

    int GetState_ConnectedWireLabelsUniqueIdsCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyWireLabel();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedShieldUniqueId(int argIndex);

    int GetState_ConnectedShieldsUniqueIdsCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyShield();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedTwistUniqueId(int argIndex);

    int GetState_ConnectedTwistsUniqueIdsCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyTwist();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedCableUniqueId(int argIndex);

    int GetState_ConnectedCablesUniqueIdsCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyCable();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsHighlighted();

    void SetState_SecondaryColor(uint argColor);
    void SetState_TertiaryColor(uint argColor);
    void SetState_BorderColor(uint argColor);
    void SetState_DesignatorLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_ComponentKind(TComponentKind argValue);

    /// <summary>
    /// Colors exist twice, as uint values through the Get/SetState_*Color calls and as BSTR names
    /// through the *ColorName calls; this interface does not say how the two stay in step, so don't
    /// assume setting one updates the other.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_PrimaryColorName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SecondaryColorName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_TertiaryColorName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_BorderColorName();

    void SetState_PrimaryColorName([MarshalAs(UnmanagedType.BStr)] string argColorName);
    void SetState_SecondaryColorName([MarshalAs(UnmanagedType.BStr)] string argColorName);
    void SetState_TertiaryColorName([MarshalAs(UnmanagedType.BStr)] string argColorName);
    void SetState_BorderColorName([MarshalAs(UnmanagedType.BStr)] string argColorName);

    /// <summary>
    /// These return COM interface pointers to the designator, comment and description objects;
    /// comment and description are both typed as ISch_Parameter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Designator GetState_SchDesignator();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchComment();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchDescription();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DesignatorLocked();

    TComponentKind GetState_ComponentKind();

    /// <summary>
    /// SaveProperties and RestoreProperties take and return nothing, so whatever they save is held
    /// by the native object itself.
    /// </summary>
    void SaveProperties();
    void RestoreProperties();

    // From 141's copy (left out): the wire takes its name from its logical signal.
    void SetState_ShouldSetNameFromLogicalSignal();
}
