using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The link of a life-cycle definition or revision naming scheme to a content type it controls.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ContentTypeLink
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetContentTypeGUID();
    }
}
