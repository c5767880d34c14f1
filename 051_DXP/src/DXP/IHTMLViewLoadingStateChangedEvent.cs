using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>The handler the host's HTML view calls when it starts or finishes loading a page.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHTMLViewLoadingStateChangedEvent
    {
        void Invoke([MarshalAs(UnmanagedType.I1)] bool argLoadingState);
    }
}
