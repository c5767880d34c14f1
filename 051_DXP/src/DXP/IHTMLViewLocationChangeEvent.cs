using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>The handler the host's HTML view calls with the location it went to.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHTMLViewLocationChangeEvent
    {
        void Invoke([In, MarshalAs(UnmanagedType.BStr)] string argNewLocation);
    }
}
