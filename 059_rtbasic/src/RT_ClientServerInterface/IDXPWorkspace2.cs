using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The workspace manager's second interface: documents looked up including those whose file
    /// is missing, the focused document's kind.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPWorkspace2
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPDocument DM_GetDocumentFromPathIncludingMissing([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FocusedDocumentKind();
    }
}
