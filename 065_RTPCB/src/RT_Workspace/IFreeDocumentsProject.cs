using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IFreeDocumentsProject: the workspace's project of the documents that belong to
    /// no project. The callers only test for it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFreeDocumentsProject : IProject
    {
    }
}
