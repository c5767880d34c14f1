using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// An output medium that publishes to video. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOutputMedium_Multimedia
    {
    }
}
