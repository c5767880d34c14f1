using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// The host's interface of a component of the workspace manager's data model (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Component
    {
    }
}
