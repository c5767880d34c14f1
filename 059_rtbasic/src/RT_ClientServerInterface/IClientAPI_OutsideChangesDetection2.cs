using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The client's detection of files changed outside it: files on the ignored list are not
    /// offered for reload while a tool (the Git provider) rewrites them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClientAPI_OutsideChangesDetection2
    {
        void AddFileToIgnored([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        void RemoveFileFromIgnored([In, MarshalAs(UnmanagedType.BStr)] string argFileName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsNewFileMonitorActive();
    }
}
