using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Preferences of the comments service.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_CommentsServicePreferences
    {

    }
}
