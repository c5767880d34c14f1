/*
 * Hands out export pages by page number alongside a page count, plus a parameterless Refresh
 * member.
 */
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("E13CAFB8-082F-4562-8312-303E1EA1149D")]
public interface IExportCommentsPageRenderer
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IExportCommentsPage GetPage(int argPageNumber);

    int GetPageCount();
    void Refresh();
}
