using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A U3D 3D-model page a publisher appends to a PDF. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IU3DModelPage
    {
    }
}
