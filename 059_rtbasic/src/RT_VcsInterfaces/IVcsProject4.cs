using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A VCS project that reads a file's last revision from its repository.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsProject4 : IVcsProject
    {
        IVcsRevisionInfo GetLastRevisionFromRepo([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argUseRemoteHistory);
    }
}
