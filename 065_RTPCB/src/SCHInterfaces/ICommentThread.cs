using System.Runtime.InteropServices;
using Basic;
using RT_SafeInterfaceList;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ICommentThread: a review comment thread placed on a schematic document, drawn
    /// over its area or at its corner and tied to the commented object; its state comes from the
    /// comment service's thread (Rt_Comments.Interfaces.ICommentThread).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentThread : IGraphicalObject
    {
        TCoordRect GetArea();
        ISafeInterfaceList GetChildList();
        IGraphicalObject GetCommentedObject();
        rt_basic.TLocation GetCorner();
        TCommentThreadDisplayMode GetDisplayMode();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsActive();
        Rt_Comments.Interfaces.TCommentThreadKind GetKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNumber();
        int GetStatus();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetThreadId();
        void SetCommentedObject(IGraphicalObject value);
        void SetDisplayMode(TCommentThreadDisplayMode value);
        void SetState(ISchDocument document, Rt_Comments.Interfaces.ICommentThread commentThread);
    }
}
