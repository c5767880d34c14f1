/*
 * Defines a single-method COM callback with no arguments that returns an IVcsFileNames. A failing
 * HRESULT surfaces as an exception.
 */
namespace WS_Interfaces;

using System.Runtime.InteropServices;

using RT_Workspace;
using RT_VCSFileNames;
using RT_ClientServerInterface;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DE530790-C582-41BB-A4B9-768A24D5F984")]
public interface IGetProjectFileListEvent
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IVcsFileNames Invoke();
}
