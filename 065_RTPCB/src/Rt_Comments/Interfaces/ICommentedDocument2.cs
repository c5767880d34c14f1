using System;
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces
{
    /// <summary>
    /// A document that shows comment threads: the comments service sets, adds, updates and removes
    /// its threads and makes one the active thread, with or without its popup.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentedDocument2
    {
        void ClearCommentThreads();
        void SetCommentThreads([In, MarshalAs(UnmanagedType.Interface)] ICommentThreadList argThreads);
        void AddCommentThread([In, MarshalAs(UnmanagedType.Interface)] ICommentThread argThread);
        void RemoveCommentThread([In, MarshalAs(UnmanagedType.BStr)] string argThreadId);
        void UpdateCommentThread([In, MarshalAs(UnmanagedType.Interface)] ICommentThread argThread);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCommentThreadAdded([In, MarshalAs(UnmanagedType.BStr)] string argThreadId);
        void SetActiveCommentThread([In, MarshalAs(UnmanagedType.BStr)] string argThreadId, [MarshalAs(UnmanagedType.I1)] bool argShowPopup);
        void SetActiveCommentThreadShowPopup([In, MarshalAs(UnmanagedType.BStr)] string argThreadId, int argX, int argY);
        void ClearActiveCommentThread();
    }
}
