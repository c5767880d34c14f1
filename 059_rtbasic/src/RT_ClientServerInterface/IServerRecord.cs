/*
 * Lists a server's output handlers. GetOutputHandlerCount bounds the index, and GetOutputHandler
 * returns each handler's format, document kind, server name and command through out BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The registration record of a server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerRecord
    {
        int GetOutputHandlerCount();
        void GetOutputHandler(int argIndex, [MarshalAs(UnmanagedType.BStr)] out string argFormat, [MarshalAs(UnmanagedType.BStr)] out string argDocKind, [MarshalAs(UnmanagedType.BStr)] out string argServerName, [MarshalAs(UnmanagedType.BStr)] out string argCommand);
    }
}
