using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The vault explorer's server module as the host asks it (317's module): its modal and simple
    /// explorers (forms the host's scripts drive) and the notifications handed to them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVaultExplorerServer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        object Internal_ModalVaultExplorer();

        [return: MarshalAs(UnmanagedType.Interface)]
        object Internal_SimpleVaultExplorer();

        void NotifyModalVaultExplorer([In, MarshalAs(UnmanagedType.Interface)] object argNotification);

        void NotifySimpleVaultExplorer([In, MarshalAs(UnmanagedType.Interface)] object argNotification);
    }
}
