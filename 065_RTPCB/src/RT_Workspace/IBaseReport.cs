using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Base of the report writers (IGeneralReport). No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBaseReport
    {
    }
}
