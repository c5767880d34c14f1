using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// The host's interface of the view of a project's to-do list (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_ProjectFrame
    {
    }
}
