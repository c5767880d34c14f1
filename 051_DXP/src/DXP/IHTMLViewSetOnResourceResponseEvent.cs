using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>The handler the host's HTML view calls with the HTTP response code of a resource it loaded.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHTMLViewSetOnResourceResponseEvent
    {
        void Invoke(int argResponseCode);
    }
}
