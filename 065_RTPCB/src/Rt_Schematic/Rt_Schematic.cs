/*
 * Declares COM interfaces, based on IUnknown, through which managed code reaches schematic
 * objects: a component preview view and its extended version, sub-part information, connection
 * points and their collection, covered items, and directive data. Each interface is identified by
 * its fixed GUID and is laid out as a vtable in member declaration order, so GUIDs, member order
 * and signatures have to match the native side exactly. Strings cross as BSTRs and most booleans
 * as one-byte values, while TLocation, TSize and the other value types cross with their default
 * marshaled layout.
 */
using System.Runtime.InteropServices;
using rt_basic;

namespace Rt_Schematic;

/// <summary>
/// InterfaceIsIUnknown makes this an early-bound interface with no IDispatch, so its members take
/// vtable slots right after the three IUnknown methods, in the order written here.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("CBE63AB1-B0DA-4E5D-9AA1-9A14D53171FF")]
public interface IComponentPainterView
{
    /// <summary>
    /// MarshalAs I1 sends the bool as a single byte; without it the default is a four-byte Win32
    /// BOOL, which would not match a one-byte native parameter.
    /// </summary>
    void SetComponent(
        [MarshalAs(UnmanagedType.BStr)] string argLibReference,
        [MarshalAs(UnmanagedType.BStr)] string argLibraryPath,
        int argPartIndex,
        [MarshalAs(UnmanagedType.I1)] bool argHideTextualDescription);

    void SetComponentByHandle(
        [MarshalAs(UnmanagedType.Interface)] ISch_Component argHandle,
        int argPartIndex);

    void HighLightComponentPins(
        [MarshalAs(UnmanagedType.BStr)] string argPinNameList,
        uint argHighlightColor,
        uint argNonHighlightColor);

    void ShowSpecifiedPinsOnly(
        [MarshalAs(UnmanagedType.BStr)] string argPinNameList);

    void ShowAllPins();

    void RenameSpecifiedPins(
        [MarshalAs(UnmanagedType.BStr)] string argPinNamesParam);

    void HideComponentTextualDescriptions();

    void ShowPinsAsSelected(
        [MarshalAs(UnmanagedType.BStr)] string argPinNameList);

    /// <summary>
    /// The listener crosses as a COM interface pointer, so a managed implementation must itself be
    /// COM-visible to be passed here.
    /// </summary>
    void RegisterListener(
        [MarshalAs(UnmanagedType.Interface)] IComponentPinSelectionListener argPinSelectionListener);
}

/// <summary>
/// COM interop does not carry inherited members into a derived interface's vtable, so every base
/// member is declared again here, in the same order, to fill the first slots. ConfigView then lands
/// in the slot after them; dropping or reordering a repeated member would shift it to the wrong
/// slot.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("49272833-21F7-418F-8964-5BD5D101A26D")]
public interface IComponentPainterView2 : IComponentPainterView
{
    void SetComponent(
        [MarshalAs(UnmanagedType.BStr)] string argLibReference,
        [MarshalAs(UnmanagedType.BStr)] string argLibraryPath,
        int argPartIndex,
        [MarshalAs(UnmanagedType.I1)] bool argHideTextualDescription);

    void SetComponentByHandle(
        [MarshalAs(UnmanagedType.Interface)] ISch_Component argHandle,
        int argPartIndex);

    void HighLightComponentPins(
        [MarshalAs(UnmanagedType.BStr)] string argPinNameList,
        uint argHighlightColor,
        uint argNonHighlightColor);

    void ShowSpecifiedPinsOnly(
        [MarshalAs(UnmanagedType.BStr)] string argPinNameList);

    void ShowAllPins();

    void RenameSpecifiedPins(
        [MarshalAs(UnmanagedType.BStr)] string argPinNamesParam);

    void HideComponentTextualDescriptions();

    void ShowPinsAsSelected(
        [MarshalAs(UnmanagedType.BStr)] string argPinNameList);

    void RegisterListener(
        [MarshalAs(UnmanagedType.Interface)] IComponentPinSelectionListener argPinSelectionListener);

    /// <summary>
    /// ConfigView is the only member this interface adds and has to stay after all the repeated
    /// base members.
    /// </summary>
    void ConfigView(
        [MarshalAs(UnmanagedType.BStr)] string argParameters);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D0978748-A3E6-45BE-A5B1-F8D96418F20F")]
public interface IComponentSubPartsInfo
{
    /// <summary>
    /// A returned BSTR is converted to a managed string by the marshaler, which then frees the
    /// native buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Designator();

    /// <summary>
    /// Read together with GetSubPartHandle, this count gives the number of handles to step through
    /// by index; each handle comes back as a string.
    /// </summary>
    int GetState_SubPartsHandlesCount();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ProjectFilePath();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSubPartHandle(int argIndex);

    /// <summary>
    /// The handle is chosen by its string value, not by its index.
    /// </summary>
    void RemoveSubPartHandle(
        [MarshalAs(UnmanagedType.BStr)] string argSubPartHandle);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2BFD698C-DDA6-41FD-9248-ABACCB0EA247")]
public interface IConnection
{
    /// <summary>
    /// TLocation and TSize carry no MarshalAs, so their default marshaled layout must match the
    /// native one.
    /// </summary>
    TLocation GetState_Location();

    int GetState_ObjectsCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsManualJunction();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPinConnection();

    void SetState_Location(TLocation argValue);

    void SetState_ObjectsCount(int argValue);

    void SetState_IsManualJunction(
        [MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_IsPinConnection(
        [MarshalAs(UnmanagedType.I1)] bool argValue);

    TSize GetState_Size();

    void SetState_Size(TSize argValue);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DA3C00CC-06B7-45C3-B949-C51E25C402BA")]
public interface IConnectionsArray
{
    /// <summary>
    /// AddConnection takes a location value, while AddConnectionXY takes the same point as separate
    /// coordinates.
    /// </summary>
    void AddConnection(TLocation argLocation);

    void AddConnectionXY(int argX, int argY);

    void ResetAllConnections();

    void GraphicallyInvalidate();

    [return: MarshalAs(UnmanagedType.I1)]
    bool RemoveAllConnectionsAt(TLocation argLocation);

    [return: MarshalAs(UnmanagedType.I1)]
    bool RemoveAllConnectionsForLine(TLocation argL1, TLocation argL2);

    [return: MarshalAs(UnmanagedType.Interface)]
    IConnection GetConnectionAt(TLocation argLocation);

    int GetState_ConnectionsCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IConnection GetState_Connection(int argIndex);

    void AddConnectionXY_WithSize(int argX, int argY, TSize argSize);

    /// <summary>
    /// The In attribute marks these parameters as input-only, so the marshaler copies nothing back
    /// to the caller after the call.
    /// </summary>
    void AddJunctionsFromComponent(
        [In, MarshalAs(UnmanagedType.Interface)] IConnectionsArray argConnectionsArraySrc,
        [In, MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent);

    void AddJunctionsFromWire(
        [In, MarshalAs(UnmanagedType.Interface)] IConnectionsArray argConnectionsArraySrc,
        [In, MarshalAs(UnmanagedType.Interface)] ISch_Wire argWire);

    void AddConnectionWithPin(
        TLocation argLocation,
        [MarshalAs(UnmanagedType.I1)] bool argIsPin);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("72B1EDFC-FEFF-4A2C-989C-D75C47F685F2")]
public interface ICoveredItem
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_UniqueId();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_GraphicalObject GetState_GraphicalObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessLayoutCovering GetState_Owner();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CanBeAtBeginningOrEnd();

    /// <summary>
    /// Each setter has a getter of the same name stem, and its parameter is marked input-only.
    /// </summary>
    void SetState_UniqueId(
        [In, MarshalAs(UnmanagedType.BStr)] string argUniqueId);

    void SetState_GraphicalObject(
        [In, MarshalAs(UnmanagedType.Interface)] ISch_GraphicalObject argObject);

    void SetState_Owner(
        [In, MarshalAs(UnmanagedType.Interface)] ISch_HarnessLayoutCovering argOwner);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D91D68BD-E546-4333-8B8F-C1FB4FDD0D36")]
public interface IDirectiveData
{
    /// <summary>
    /// The DM_ setters and getters come in pairs by name, setters first and getters after, and this
    /// order fixes their vtable slots.
    /// </summary>
    void DM_SetColor(
        [In] uint argValue);

    void DM_SetIsActive(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    void DM_SetOrientation(
        [In] TRotationBy90 argValue);

    void DM_SetStrConnectionPairsToSuppress(
        [In, MarshalAs(UnmanagedType.BStr)] string argValue);

    void DM_SetStrErrorKindSetToSuppress(
        [In, MarshalAs(UnmanagedType.BStr)] string argValue);

    void DM_SetStrSuppressableErrors(
        [In, MarshalAs(UnmanagedType.BStr)] string argValue);

    void DM_SetSuppressAll(
        [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    void DM_SetSymbol(
        [In] TNoERCSymbol argValue);

    void DM_SetLocation(
        [In] TLocation argValue);

    uint DM_GetColor();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_GetIsActive();

    TRotationBy90 DM_GetOrientation();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStrConnectionPairsToSuppress();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStrErrorKindSetToSuppress();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStrSuppressableErrors();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_GetSuppressAll();

    TNoERCSymbol DM_GetSymbol();

    TLocation DM_GetLocation();

    /// <summary>
    /// INetItem is written with its full namespace because the using directives at the top do not
    /// import RT_Workspace.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.INetItem DM_GetDirective();
}
