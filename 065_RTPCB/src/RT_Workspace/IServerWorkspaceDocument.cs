using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The host's interface of the workspace's server document (written from 167, which
    /// implements it): the workspace it shows.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerWorkspaceDocument
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_Workspace GetWorkspace();
    }
}
