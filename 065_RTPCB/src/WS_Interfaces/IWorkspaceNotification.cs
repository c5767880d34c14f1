/*
 * Exposes to COM, as an IUnknown-only interface, a notification that adds an integer code and an
 * IDMObject connective to INotification.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_Workspace;

namespace WS_Interfaces;

[Guid("8D2A0540-218F-40F7-924C-A19137962C54")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWorkspaceNotification : INotification
{
    int GetCode();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetConnective();
}
