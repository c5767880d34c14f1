using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A VCS project shared through the server: the shared subject and the server it is shared on.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsShareProject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSubjectGUID();
        void SetSubjectGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServerGUID();
        void SetServerGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
