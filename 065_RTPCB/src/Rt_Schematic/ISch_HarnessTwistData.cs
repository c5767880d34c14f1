/*
 * Declares a COM interface, bound through IUnknown under a fixed GUID, for a schematic object that
 * acts as a container of other schematic objects and reports the unique IDs of the wires connected
 * to it. Calls are dispatched by vtable slot position, so the declaration order here must match
 * the native implementation exactly. Strings cross as BSTRs and booleans as single bytes.
 */
using System.Runtime.InteropServices;

namespace Rt_Schematic;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F2245C99-984D-4782-BFDE-B30A9E9E5E58")]
public interface ISch_HarnessTwistData : ISch_ConnectivityStorage, ISch_BasicContainer
{
    /// <summary>
    /// The container members are declared again here because an IUnknown-based COM interface in
    /// .NET exposes only its own declared members in its vtable; dropping or moving them would
    /// shift every later slot.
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
    /// The iterator is passed by reference, so the native side can overwrite the caller's variable
    /// during the call.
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

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Designator();

    /// <summary>
    /// Indexed accessor with a separate count method; the signature sets no index range, so take
    /// bounds from GetState_ConnectedWiresUniqueIdsCount.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedWireUniqueId(int argIndex);

    int GetState_ConnectedWiresUniqueIdsCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyWire();
}
