using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The data of a GUI manager notification (a refreshed command tree): its text.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGUIManagerNotification
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetData();
    }
}
