using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The comments service of the enterprise server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_CommentsService
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_CommentsServicePreferences Preferences();
    }
}
