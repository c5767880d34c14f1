/*
 * Declares two COM-visible interfaces through which managed code works on schematic harness
 * objects held behind IUnknown pointers: one for a break placed on a harness wire, one for the
 * data of a harness wire itself. Every call crosses the COM boundary, so strings travel as BSTR,
 * flags mostly as one-byte booleans, and object references as interface pointers. Both interfaces
 * restate the members of the interfaces they extend, because .NET lays out an IUnknown-based
 * interface's vtable from that interface's own declared members only. The declaration order
 * therefore fixes each method's slot and must stay in step with the code on the other side of the
 * boundary.
 */
using RT_Utils;
using RT_Workspace;
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic;

/// <summary>
/// The Guid is the interface identifier that QueryInterface is asked for. Changing it makes
/// existing callers fail to obtain the interface, and reordering the members below makes them call
/// the wrong slot.
/// </summary>
[Guid("EA80F60E-4DD1-4E36-A0DB-71F72D0A1858")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface ISch_HarnessWireBreak : ISch_CrossSheetConnector
{
    /// <summary>
    /// This leading block repeats members already declared on the base interfaces so that they
    /// occupy their vtable slots in order. Removing one because the base declares it would shift
    /// every later slot and misroute calls.
    /// </summary>
    void SetState_Text([MarshalAs(UnmanagedType.BStr), In] string argValue);

    void SetState_UniqueId([MarshalAs(UnmanagedType.BStr), In] string argValue);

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

    /// <summary>
    /// The iterator comes back as an interface pointer that the caller holds until it hands it to
    /// SchIterator_Destroy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Iterator SchIterator_Create();

    /// <summary>
    /// The iterator is passed by ref, so the callee can replace or clear the caller's variable.
    /// After the call the caller should not assume the variable still refers to the same iterator.
    /// </summary>
    void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

    void DeleteAll();

    void FreeAllContainedObjects();

    void SetState_Default(TUnitSystem argUnit);

    /// <summary>
    /// Booleans marked I1 cross as a single byte, where zero is false and any other value is true.
    /// Without the attribute the default marshaling would use a four-byte BOOL, and the two sides
    /// would read different widths.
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

    /// <summary>
    /// The location struct is returned by value, so changing the returned copy does not move the
    /// object. SetState_Location has to be called to apply a change.
    /// </summary>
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

    void SetState_ErrorString([MarshalAs(UnmanagedType.BStr), In] string argValue);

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
    /// Unlike every other boolean parameter in both interfaces, argtEnd is marshaled as Bool, a
    /// four-byte Win32 BOOL. The other side must read four bytes here, while the I1 flags are one
    /// byte.
    /// </summary>
    void AddErrorString([MarshalAs(UnmanagedType.BStr), In] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);

    void ResetErrorFields();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHash();

    void SetState_FontId(int argFontId);

    void SetState_Orientation(TRotationBy90 argRotation);

    void SetState_Justification(TTextJustification argValue);

    void SetState_OverrideDisplayString([MarshalAs(UnmanagedType.BStr)] string argS);

    void SetState_IsMirrored([MarshalAs(UnmanagedType.I1)] bool argValue);

    int GetState_FontId();

    TRotationBy90 GetState_Orientation();

    TTextJustification GetState_Justification();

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

    void SetState_Style(TPowerObjectStyle argStyle);

    TPowerObjectStyle GetState_Style();

    void SetState_ShowNetName([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowNetName();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsCustomStyle();

    /// <summary>
    /// The style travels by value in both directions. On the setter, the In attribute only restates
    /// the default direction for a value parameter.
    /// </summary>
    TCrossSheetConnectorStyle GetCrossSheetConnectorStyle();

    void SetCrossSheetConnectorStyle([In] TCrossSheetConnectorStyle argValue);

    void SetState_CrossRef([MarshalAs(UnmanagedType.BStr)] string argValue);

    void DeleteCrossRef();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_CrossRef();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedWireUniqueId();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyWire();

    /// <summary>
    /// Each of the four colours has both a numeric setter and a string setter. Matching getters for
    /// both forms follow further down in the same primary, secondary, tertiary and border order.
    /// </summary>
    void SetState_NameWithColorSync([In][MarshalAs(UnmanagedType.BStr)] string argName);

    void SetState_PrimaryColor([In] uint argValue);

    void SetState_SecondaryColor([In] uint argValue);

    void SetState_TertiaryColor([In] uint argValue);

    void SetState_BorderColor([In] uint argValue);

    void SetState_PrimaryColorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_SecondaryColorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_TertiaryColorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_BorderColorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    uint GetState_PrimaryColor();

    uint GetState_SecondaryColor();

    uint GetState_TertiaryColor();

    uint GetState_BorderColor();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_PrimaryColorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SecondaryColorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_TertiaryColorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_BorderColorString();

    /// <summary>
    /// SaveProperties and RestoreProperties are the final two slots of this vtable. New members can
    /// only be appended after them without breaking existing callers.
    /// </summary>
    void SaveProperties();

    void RestoreProperties();
}

/// <summary>
/// This interface has a separate identifier and its own vtable. Many member names match the
/// wire-break interface, but a pointer obtained for one cannot be called through the other.
/// </summary>
[Guid("6AF76FEB-727D-4765-87DA-1CEB9C48FA77")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface ISch_HarnessWireData : ISch_HarnessBundleSubLineData, ISch_ConnectivityStorage
{
    /// <summary>
    /// As in the wire-break interface, the inherited members are restated first so that their slots
    /// come before the wire-specific members that follow ExportToParameters.
    /// </summary>
    void SetState_Text([MarshalAs(UnmanagedType.BStr), In] string argValue);

    void SetState_UniqueId([MarshalAs(UnmanagedType.BStr), In] string argValue);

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

    void SetState_Length(long argLength);

    long GetState_Length();

    long GetState_AutogeneratedLength();

    /// <summary>
    /// The bundle assignments can be reached in two ways: a membership test by unique id, or a walk
    /// using the count together with the indexed accessor. Indexes passed to the accessor should be
    /// derived from the count returned just before.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsBundleToGoThroughUniqueId([In][MarshalAs(UnmanagedType.BStr)] string argBundleUniqueId);

    int BundleToGoThroughAssignmentsCount();

    [return: MarshalAs(UnmanagedType.BStr)]
    string BundleToGoThroughAssignment(int argIndex);

    long GetState_TotalLength();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Comment();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Description();

    void SetState_Color(uint argColor);

    uint GetState_Color();

    /// <summary>
    /// Each end vertex exposes both the unique id of the object it is connected to and a separate
    /// flag saying whether it is connected to anything. The matching object getters appear further
    /// down.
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
    /// Shields, twists, cables and inline splices each follow the same pattern: an indexed
    /// unique-id getter, a count, and a flag for whether any connection exists. A caller loops the
    /// indexed getter using the count.
    /// </summary>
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

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedInlineSplicesUniqueId(int argIndex);

    int GetState_ConnectedInlineSplicesUniqueIdsCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyInlineSplices();

    /// <summary>
    /// These getters return the connected objects as interface pointers rather than as unique ids.
    /// Only cables and twists have indexed object getters here, so shields and inline splices are
    /// reachable through this interface only by their unique ids.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer GetState_EndVertex1ConnectedSchObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer GetState_EndVertex2ConnectedSchObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer GetState_ConnectedCable(int argIndex);

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer GetState_ConnectedTwist(int argIndex);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ColorName();

    /// <summary>
    /// Like every other boolean return value in both interfaces, this one comes back as a single
    /// byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IncludeCut();
}
