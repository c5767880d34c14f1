using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// The host's HTML view with the handlers it calls: a new location, a change of its loading
    /// state, a message the page's script sends and a resource's response.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHTMLViewWithEvents
    {
        void SetOnLocationChange([In, MarshalAs(UnmanagedType.Interface)] IHTMLViewLocationChangeEvent argValue);

        void SetOnLoadingStateChanged([In, MarshalAs(UnmanagedType.Interface)] IHTMLViewLoadingStateChangedEvent argValue);

        void SetOnJavascriptMessageReceived([In, MarshalAs(UnmanagedType.Interface)] IHTMLViewJavascriptMessageReceivedEvent argValue);

        void SetOnResourceResponse([In, MarshalAs(UnmanagedType.Interface)] IHTMLViewSetOnResourceResponseEvent argValue);
    }
}
