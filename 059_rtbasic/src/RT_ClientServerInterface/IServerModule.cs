using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A server (plug-in module) the client runs; callers cast it to the module's own interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerModule
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModuleName();
        int GetDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetDocuments([In] int argIndex);
        int GetViewCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerView GetViews([In] int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICommandLauncher GetCommandLauncher();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProcessControl GetProcessControl();
        /// <summary>The client that runs the module.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IClient GetClient();
        /// <summary>Closes one of the module's documents (a system-design document that failed to load, 044).</summary>
        void DestroyDocument([MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
    }
}
