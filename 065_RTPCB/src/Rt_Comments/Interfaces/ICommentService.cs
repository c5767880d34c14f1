using System;
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces
{
    /// <summary>
    /// The comment service.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentService
    {
    }
}
