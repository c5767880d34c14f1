using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ICommentThreadChild: an object drawn as part of a comment thread (its review
    /// objects), visible or not with it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentThreadChild : IGraphicalObject
    {
        ICommentThread GetCommentThread();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsVisible();
    }
}
