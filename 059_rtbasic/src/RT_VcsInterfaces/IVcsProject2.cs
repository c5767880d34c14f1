using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A VCS project that can bring its working copy back to an earlier revision.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsProject2 : IVcsProject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string RevertToRevision([MarshalAs(UnmanagedType.BStr)] string revision);
    }
}
