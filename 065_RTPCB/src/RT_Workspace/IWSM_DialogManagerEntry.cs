/*
 * Declares a two-slot COM interface: one call takes no arguments and returns a one-byte boolean,
 * and the other receives an input-only INotification pointer.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("715E2263-CD8D-4672-A5D4-4133334D026D")]
    public interface IWSM_DialogManagerEntry
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowLibraryDialog();
        void HandleNotification([MarshalAs(UnmanagedType.Interface), In] RT_ClientServerInterface.INotification argNotification);
    }
}
