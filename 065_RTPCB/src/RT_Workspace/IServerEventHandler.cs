using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IServerEventHandler: what the workspace tells its template manager when the
    /// server connection changes or a release is committed (the template caches are dropped).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerEventHandler
    {
        void HandleConnectToServer();
        void HandleDisconnectFromServer();
        void HandleReleaseCommited([In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID);
    }
}
