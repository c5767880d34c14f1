/*
 * Defines a single-method COM callback that takes a file path and returns two strings as out
 * BSTRs, which the callee allocates and the marshaller frees.
 */
namespace WS_Interfaces;

using System.Runtime.InteropServices;

using RT_Workspace;
using RT_VCSFileNames;
using RT_ClientServerInterface;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("39D2CDC0-839F-4402-A5A1-0D1F0909BA7A")]
public interface IGetFileParametersEvent
{
    void Invoke([In, MarshalAs(UnmanagedType.BStr)] string argFullFilePath, [MarshalAs(UnmanagedType.BStr)] out string argVCSRevisionID, [MarshalAs(UnmanagedType.BStr)] out string argVCSShortRevisionID);
}
