/*
 * Declares a COM-visible interface based on IUnknown that exposes three collections through count
 * and indexed-getter pairs, plus methods that take or return interface pointers and interface
 * lists. The marshalling attributes set the binary layout of every argument and return value.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;

namespace SCHInterfaces;

/// <summary>
/// COM callers find this interface by the fixed Guid and call it by vtable slot, so changing the
/// Guid or reordering members breaks existing callers.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D8D26B32-1168-4387-9BD1-9405EC50DDE9")]
public interface ISheetAndSymbolLinker
{
    /// <summary>
    /// I1 marshals the bool as a single byte instead of the default four-byte Win32 BOOL, so the
    /// native side must use a one-byte value too.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAllowHarnesses();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchSheetSymbol GetSheetSymbol();
    /// <summary>
    /// Each count method pairs with the getter on the next line, which takes an int index.
    /// </summary>
    int GetUnmatchedSheetEntriesCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchSheetEntry GetUnmatchedSheetEntry(int argIndex);
    int GetUnmatchedPortsCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IAdaptedPort GetUnmatchedPort(int argIndex);
    int GetPortSheetEntryLinksCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPortSheetEntryLink GetPortSheetEntryLink(int argIndex);
    /// <summary>
    /// In marks the document as passed from caller to callee only.
    /// </summary>
    void AddSheet([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
    void DefaultMatchSheetEntriesAndPorts();
    [return: MarshalAs(UnmanagedType.I1)]
    bool CanPerformPortActions();
    /// <summary>
    /// The string crosses as a COM BSTR, which the runtime converts to a managed string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string ErrorString();
    [return: MarshalAs(UnmanagedType.I1)]
    bool UpdateSheetSymbol();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPortSheetEntryLink AddPortMatch([In, MarshalAs(UnmanagedType.Interface)] ISchSheetEntry argSheetEntry, [In, MarshalAs(UnmanagedType.Interface)] IAdaptedPort argPort);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPortSheetEntryLink AddSheetEntryMatch([In, MarshalAs(UnmanagedType.Interface)] ISchSheetEntry argSheetEntry, [In, MarshalAs(UnmanagedType.Interface)] IAdaptedPort argPort);
    void RemoveMatch([In, MarshalAs(UnmanagedType.Interface)] IPortSheetEntryLink argPortSheetEntryLink);
    void RemoveSheetEntry([In, MarshalAs(UnmanagedType.Interface)] ISchSheetEntry argSheetEntry);
    [return: MarshalAs(UnmanagedType.Interface)]
    ISafeInterfaceList AddSheetEntries([In, MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argSheetEntryList);
    [return: MarshalAs(UnmanagedType.Interface)]
    ISafeInterfaceList AddPorts([In, MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argSheetEntryList);
    [return: MarshalAs(UnmanagedType.I1)]
    bool RemovePorts([In, MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argPortList);
}
