using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's interface of a message item whose values are set (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPMessageItemSet
    {
    }
}
