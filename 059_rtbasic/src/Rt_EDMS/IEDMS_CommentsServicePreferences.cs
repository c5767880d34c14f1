using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Preferences of the comments service: whether schematics show comment threads, and how many
    /// colour sets their threads cycle through.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_CommentsServicePreferences
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool SchShowCommentThreads();
        int SchCommentThreadColorSetCount();
    }
}
