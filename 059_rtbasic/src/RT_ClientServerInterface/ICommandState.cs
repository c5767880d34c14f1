using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The state of a command the host is about to show in a menu: a server module sets whether
    /// it is visible and enabled.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommandState
    {
        bool Visible { [return: MarshalAs(UnmanagedType.I1)] get; [param: MarshalAs(UnmanagedType.I1)] set; }

        bool Enabled { [return: MarshalAs(UnmanagedType.I1)] get; [param: MarshalAs(UnmanagedType.I1)] set; }
    }
}
