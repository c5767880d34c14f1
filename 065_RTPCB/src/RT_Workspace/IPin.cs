using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IPin: a component's pin, a net item (its members are INetItem's).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPin : INetItem
    {
    }
}
