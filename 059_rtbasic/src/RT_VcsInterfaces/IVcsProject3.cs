using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A VCS project that fetches from its remote and lists the local revisions of a file.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsProject3 : IVcsProject
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Fetch();
        IVcsRevisions GetLocalRevisions([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
    }
}
