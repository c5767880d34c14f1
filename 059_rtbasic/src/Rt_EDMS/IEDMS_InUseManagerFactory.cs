using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Creates the in-use manager for the server's in-use service URL and a session.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_InUseManagerFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_InUseManager CreateInUseManager([In, MarshalAs(UnmanagedType.BStr)] string argInUseServiceUrl, [In, MarshalAs(UnmanagedType.BStr)] string argSessionId);
    }
}
