using System.Runtime.InteropServices;

namespace AdditionalBoardRoutingInformation_intf
{
    /// <summary>
    /// A block of the host's memory (a routing body's cached surface data).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INativeMemory
    {
    }
}
