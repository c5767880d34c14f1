/*
 * Gives an index-based, read-only COM view of comment threads: callers take GetCount, then fetch
 * each thread with GetThread.
 */
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("BB6FA3C6-B562-4DCF-A47C-FB454E6D1AA1")]
public interface ICommentThreadList
{
    int GetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICommentThread GetThread(int argIndex);
}
