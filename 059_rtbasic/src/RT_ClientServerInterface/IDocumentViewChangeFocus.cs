namespace RT_ClientServerInterface;

/// <summary>
/// A document view the client asks to bring a named part of it (a tab, an activity) to the front.
/// </summary>
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.ComVisible(true)]
public interface IDocumentViewChangeFocus
{
    void SetFocusTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argActivityName);
}
