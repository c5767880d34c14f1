using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// The host's HTML view as an external form (made by the WebAppHost server): it navigates to
    /// an address.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHTMLViewExternalForm
    {
        void NavigateTo([In, MarshalAs(UnmanagedType.BStr)] string argAddress);
    }
}
