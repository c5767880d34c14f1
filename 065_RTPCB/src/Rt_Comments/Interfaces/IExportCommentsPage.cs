/*
 * Represents one page of a comment export: its size, located hyperlinks, and whether and which
 * entire-document design it shows. RenderToDC takes a pointer-sized native handle.
 */
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("6BD3734B-0BF8-420C-846B-15FE456FFD1A")]
public interface IExportCommentsPage
{
    int GetHeight();
    int GetWidth();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Outputs.ILocatedHyperlinkList GetHyperlinks();

    void RenderToDC(nint argDC);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsEntireDocumentDesign();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntireDocumentDesignID();
}
