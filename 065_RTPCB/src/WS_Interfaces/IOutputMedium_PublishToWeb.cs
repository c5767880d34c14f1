using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// The host's interface of an output medium that publishes to the web (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOutputMedium_PublishToWeb
    {
    }
}
