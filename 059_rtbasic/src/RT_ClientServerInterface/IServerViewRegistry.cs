using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// What the host creates by name for a server's .NET panels: initialized with the client and the
    /// server module, it lists the server views it made.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerViewRegistry
    {
        void Init([In, MarshalAs(UnmanagedType.Interface)] IClient client, [In, MarshalAs(UnmanagedType.Interface)] IServerModule server);
        int Count();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerView Get([In] int argIndex);
    }
}
