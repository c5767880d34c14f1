using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// The handler the host's HTML view calls with a message of the page's script: it answers what
    /// the view does next (a TJavascriptAction) and the name and data of that action.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHTMLViewJavascriptMessageReceivedEvent
    {
        void Invoke([In, MarshalAs(UnmanagedType.BStr)] string argType, out int argAction,
            [MarshalAs(UnmanagedType.BStr)] out string argName, [MarshalAs(UnmanagedType.BStr)] out string argData);
    }
}
