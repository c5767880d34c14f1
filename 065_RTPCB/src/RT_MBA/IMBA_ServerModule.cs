using System;
using System.Runtime.InteropServices;

namespace RT_MBA
{
    /// <summary>
    /// The multi-board assembly server module.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA_ServerModule : RT_ClientServerInterface.IServerModule
    {
        /// <summary>The assembly document open at the path, or null.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA_ServerDocument GetAssemblyByPath([MarshalAs(UnmanagedType.BStr)] string argPath);

        /// <summary>The assembly document at the path, loaded when it is not open.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA_ServerDocument LoadAssemblyByPath([MarshalAs(UnmanagedType.BStr)] string argPath);

        IMBA_ServerDocument GetAssemblyByDocumentId(int argDocumentId);
    }
}
