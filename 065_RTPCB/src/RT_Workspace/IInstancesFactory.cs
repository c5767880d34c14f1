using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The factory TGetInstancesFactoryFunction returns. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInstancesFactory
    {
    }
}
