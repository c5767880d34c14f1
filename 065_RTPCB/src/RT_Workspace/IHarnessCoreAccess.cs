using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The host's interface of the workspace's access to the harness core (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessCoreAccess
    {
        // The compiled harness project of a project file.
        [return: MarshalAs(UnmanagedType.Interface)]
        IDDMHarnessProject GetDDMProject([In, MarshalAs(UnmanagedType.BStr)] string argProjectFilePath);
    }
}
