using System.Runtime.InteropServices;
using RT_Workspace;

namespace WS_Interfaces
{
    /// <summary>
    /// The workspace manager's own view of the workspace. Its callers use only what IWorkspace
    /// declares (DM_GetDocumentFromPath_WSM, DM_GetProjectFromPath, DM_OpenProject ...).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Workspace : IWorkspace
    {
    }
}
