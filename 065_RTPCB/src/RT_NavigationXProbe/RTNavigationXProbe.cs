/*
 * Declares two COM interfaces for navigation notifications; the group form adds a count and an
 * indexed getter so that one notification can carry several IDMObject items.
 */
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Workspace;
using System.Runtime.InteropServices;

namespace RT_NavigationXProbe;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("05D6A405-E66D-47EC-9017-2C4490E53A64")]
public interface INavigationNotification : IViewNotification
{
    int GetCode();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDocumentFullPath();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetDMObject();
    TNavigationActionSet GetNavigationActionSet();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("68F920F6-F0D1-481C-A536-1AED483DC3F5")]
public interface IGroupNavigationNotification : INavigationNotification
{
    /// <summary>
    /// COM interop builds the vtable only from members declared on this interface, in declaration
    /// order, so the inherited getters are repeated to hold its first four slots; reordering them
    /// shifts every later slot.
    /// </summary>
    int GetCode();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDocumentFullPath();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetDMObject();
    TNavigationActionSet GetNavigationActionSet();
    int GetState_ObjectsCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetState_ObjectAt(int argi);
}
