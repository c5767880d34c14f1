using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The host's interface of a file that a project refers to outside its documents (written from 167, which implements it; in 059 beside IExternalFiles, which hands it out).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExternalFileInfo
    {
    }
}
