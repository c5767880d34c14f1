using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_BOM2
{
    /// <summary>
    /// Hands out the ActiveBOM manager of a project, or of one board of it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActiveBomManagerFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveBomManager GetManagerForProject([MarshalAs(UnmanagedType.Interface)] IProject argProject);
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveBomManager GetManagerForProjectPcb([MarshalAs(UnmanagedType.Interface)] IProject argProject, [MarshalAs(UnmanagedType.Interface)] IDocument argPcbDocument);
    }
}
