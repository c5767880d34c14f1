using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Handed to a VCS project (SetConflictResolverCallback) and asked for each conflicted file
    /// how to resolve it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVCSResolveConflictCallback
    {
        TVcsResolutionResult ResolveForFile([MarshalAs(UnmanagedType.BStr)] string filePath);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HaveAutoResolvedFile();
    }
}
