using System.Runtime.InteropServices;

namespace Netobj_intf
{
    /// <summary>
    /// The host's implementation of a net, which from-tos, pads and the native factory hand out.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetImplementation
    {
    }
}
