/*
 * Declares the COM interface for harness no-connect data kept in connectivity storage. It declares
 * the shared container members again but none of the graphical ones, then adds a designator and
 * the same connected-wire queries the drawn no-connect interface has. With the shorter vtable,
 * those wire queries sit in different slots than in ISch_HarnessNoConnect, so a pointer to one
 * interface can't be used as the other.
 */
namespace Rt_Schematic;

using global::System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("057B48BD-E386-46C0-BB6A-22A071A8E6F2")]
public interface ISch_HarnessNoConnectData : ISch_ConnectivityStorage, ISch_BasicContainer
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
    /// The designator is marked [In], so its BSTR goes only to native code and no change is copied
    /// back.
    /// </summary>
    void SetState_Designator([In][MarshalAs(UnmanagedType.BStr)] string argDesignator);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Designator();

    /// <summary>
    /// The wire id for the given index comes back as a BSTR that the marshaler turns into a managed
    /// string and frees.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedWireUniqueId(int argIndex);

    int GetState_ConnectedWiresUniqueIdsCount();

    /// <summary>
    /// The one-byte result gives a quick yes or no without reading the count and each index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyWire();
}
