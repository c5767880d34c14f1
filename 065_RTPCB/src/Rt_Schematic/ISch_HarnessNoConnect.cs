/*
 * Declares a COM view of a harness no-connect marker that is positioned and drawn like text. It
 * declares again the same container and graphical members listed by the harness logical signal
 * interface, in the same order, then adds text, font and orientation members, a marker style, a
 * name toggle, connected-wire queries and two 64-bit lengths. Because it derives from IUnknown
 * only, each member's position and marshaling must line up with the native object; changing the
 * order breaks every call after the change.
 */
namespace Rt_Schematic;

using global::System.Runtime.InteropServices;

/// <summary>
/// The Guid distinguishes this interface from the logical signal one even though their leading
/// slots share the same signatures.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("9AF3A0B2-F483-4BCC-BB5B-372DD5843717")]
public interface ISch_HarnessNoConnect : ISch_Label, ISch_GraphicalObject, ISch_BasicContainer
{
    /// <summary>
    /// As in the other harness interfaces, this run of members restates shared ones because COM
    /// interop ignores inherited members when laying out the vtable.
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

    void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

    void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

    void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Iterator SchIterator_Create();

    /// <summary>
    /// Passed by reference so the implementation can overwrite the caller's iterator variable.
    /// </summary>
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

    void SetState_xSizeySize();

    void GraphicallyInvalidate();

    Basic.TCoordRect BoundingRectangle();

    Basic.TCoordRect BoundingRectangle_Full();

    /// <summary>
    /// argtEnd is a four-byte Win32 BOOL here, while the other flags in this interface are one
    /// byte.
    /// </summary>
    void AddErrorString([In][MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);

    void ResetErrorFields();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHash();

    /// <summary>
    /// The text members start here; they follow GetHash, so their slots sit after all the shared
    /// graphical ones.
    /// </summary>
    void SetState_FontId(int argFontId);

    void SetState_Orientation(TRotationBy90 argRotation);

    void SetState_Justification(TTextJustification argValue);

    /// <summary>
    /// This string has no [In] attribute, but a by-value string is marshaled in only by default, so
    /// it behaves like the setters that state it.
    /// </summary>
    void SetState_OverrideDisplayString([MarshalAs(UnmanagedType.BStr)] string argS);

    void SetState_IsMirrored([MarshalAs(UnmanagedType.I1)] bool argValue);

    int GetState_FontId();

    TRotationBy90 GetState_Orientation();

    TTextJustification GetState_Justification();

    /// <summary>
    /// Display, formula, calculated, simple calculated and override text each have their own getter
    /// and each returns a fresh BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DisplayString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Formula();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_CalculatedValueString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SimpleCalculatedString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_OverrideDisplayString();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsMirrored();

    /// <summary>
    /// The drawn symbol is chosen from the TNoERCSymbol enum, kept apart from the text and from
    /// ShowName.
    /// </summary>
    void SetState_Style(TNoERCSymbol argStyle);

    TNoERCSymbol GetState_Style();

    void SetState_ShowName([MarshalAs(UnmanagedType.I1)] bool argShowName);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowName();

    /// <summary>
    /// Connected wire ids are read one at a time by int index, with the count in its own slot, so a
    /// caller reads the count and then each index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedWireUniqueId(int argIndex);

    int GetState_ConnectedWiresUniqueIdsCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyWire();

    /// <summary>
    /// Both lengths cross as 64-bit signed integers. The strip setter's parameter reuses the name
    /// argSPullOffLength, but COM binds by slot, so only position and type matter.
    /// </summary>
    void SetState_PullOffLength(long argSPullOffLength);

    long GetState_PullOffLength();

    void SetState_StripLength(long argSPullOffLength);

    long GetState_StripLength();
}
