using System.Runtime.InteropServices;
using F3Dutils;
using RT_MBA.Notifications;

namespace RT_MBA
{
    /// <summary>
    /// A multi-board assembly (MBA-Shape) document wrapped for comments: it stands in the project
    /// as a document, so graphical comments work on it, and publishes its notifications. In its
    /// external mode a click casts a ray whose hit the comments read.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentedMbaDocument : IMBA_NotificationPublisher
    {
        void EnterExternalMode();

        void ExitExternalMode();

        [return: MarshalAs(UnmanagedType.Interface)]
        IDocumentPoint GetHitResult();

        /// <summary>The point's 3D coordinates in the document now, and whether its part is visible.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryGet3DCoordinates([In, MarshalAs(UnmanagedType.Interface)] IDocumentPoint argPoint, out TVec3 argCoordinates,
            [MarshalAs(UnmanagedType.I1)] out bool argIsCommentedPartVisible);

        TVec2 ToWindowCoords(TVec3 argPoint);
    }
}
