/*
 * Declares the COM entry point of the comments module, whose single method returns its
 * ICommentService as an interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces
{
    /// <summary>
    /// The comments server module.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentServerModule
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ICommentService GetCommentService();
    }
}
