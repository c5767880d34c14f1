using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

/// <summary>
/// The comments of a thread, as handed out by ICommentThread.GetComments.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICommentList
{
}
