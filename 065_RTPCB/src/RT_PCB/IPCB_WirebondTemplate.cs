/*
 * Gives COM callers read access to a wirebond template's identity, wire loop and connect styles.
 * No setters are declared; the factory's CreateTemplate returns this interface.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
[GuidAttribute("EAEDFAD6-8EC2-403D-9542-C703E15C093D")]
public interface IPCB_WirebondTemplate
{
    IntPtr I_ObjectAddress();
    string GetState_StateId();
    string GetState_Name();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_WireLoop GetState_WireLoop();
    TWirebondConnectStyle GetState_StartStyle();
    TWirebondConnectStyle GetState_EndStyle();
}
