/*
 * Maps a format name, passed as a BSTR, to an unsigned 32-bit value that the COM implementation
 * returns.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [Guid("50d2d265-365a-43cf-9ba8-4c562ef32970")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICustomClipboardFormat
    {
        uint RegisterCustomClipboardFormat([In][MarshalAs(UnmanagedType.BStr)] string argFormatName);
    }
}
