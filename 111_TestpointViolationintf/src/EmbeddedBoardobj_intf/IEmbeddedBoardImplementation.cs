using System.Runtime.InteropServices;

namespace EmbeddedBoardobj_intf
{
    /// <summary>
    /// The host's implementation of an embedded board (board array).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEmbeddedBoardImplementation
    {
    }
}
