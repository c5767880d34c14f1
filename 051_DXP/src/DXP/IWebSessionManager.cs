using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// The host's web session: its ID, written to the browser's cookie store or read back from it
    /// (for an address, or for the session's own).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWebSessionManager
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSessionID();

        void SetSessionID_ToCookie();

        void SetSessionID_FromCookie([MarshalAs(UnmanagedType.I1)] bool argWebUILoginMode);

        void SetSessionID_FromCookie([In, MarshalAs(UnmanagedType.BStr)] string argUrl, [MarshalAs(UnmanagedType.I1)] bool argWebUILoginMode);
    }
}
