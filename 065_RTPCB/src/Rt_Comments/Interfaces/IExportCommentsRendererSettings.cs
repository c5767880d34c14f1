/*
 * Holds the page height and width and a reference native handle, passed as a pointer-sized nint,
 * each with a paired getter and setter.
 */
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D62A209C-14CF-49D0-8090-272EA4A2754D")]
public interface IExportCommentsRendererSettings
{
    int GetPageHeight();
    int GetPageWidth();
    nint GetReferenceDC();

    void SetPageHeight(int argValue);
    void SetPageWidth(int argValue);
    void SetReferenceDC(nint argValue);
}
