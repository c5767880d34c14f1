using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// The navigation side of the host's HTML view: the address it shows, and its close.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INavigatorView
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAddress();
        void Close();
        /// <summary>Stops the page being loaded.</summary>
        void Stop();
    }
}
