/*
 * Sizes a comment thread's area to the object it comments on, then asks the comment service to
 * refresh the thread. The rectangle comes from the object's own bounding rectangle, or is
 * calculated from its children when it has none. SetCommentThreadArea converts the rectangle to
 * original coordinates when the document supports that, and otherwise copies it unchanged.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Basic;
using EDP;
using Rt_Comments.CommentPath;
using Rt_Comments.CommentService;
using Rt_Comments.Interfaces;
using Rt_Threads;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Editor
{
    public static class CommentThreadEditor
    {
        public static void UpdateCommentThreadFromCommentedObject(ICommentThreadGraphical commentThread, IGraphicalObject commentedObject, ISchDocument schDocument)
        {
            // For polylines the thread's area is left as it is, and the service is not called.
            if (commentedObject is IBasicPolyline)
                return;

            TCoordRect rect;
            if (commentedObject.HasOwnBoundingRectangle())
            {
                rect = commentedObject.GetState_OwnBoundingRectangle();
            }
            else
            {
                // Used only when the object has no bounding rectangle of its own, so the area is
                // calculated by BrNonAccessibleChildren.
                BrNonAccessibleChildren br = new BrNonAccessibleChildren(commentedObject);
                rect = br.Calculate();
            }

            SetCommentThreadArea(commentThread, rect, schDocument);

            // If no comment service is available the area is still set, but no refresh is
            // requested.
            EDP.Utils.GetCommentService()?.UpdateCommentThread(commentThread);
        }

        public static void SetCommentThreadArea(ICommentThreadGraphical commentThread, TCoordRect areaRect,
            ISchDocument schDocument)
        {
            // Each edge is converted separately and then cast to int, with the X converter used
            // for Left/Right and the Y converter for Top/Bottom.
            if (schDocument is ISchCoordinatesConverter converter)
            {
                commentThread.SetAreaLeft((int)converter.ConvertXCoordinateToOriginal(areaRect.Left));
                commentThread.SetAreaTop((int)converter.ConvertYCoordinateToOriginal(areaRect.Top));
                commentThread.SetAreaRight((int)converter.ConvertXCoordinateToOriginal(areaRect.Right));
                commentThread.SetAreaBottom((int)converter.ConvertYCoordinateToOriginal(areaRect.Bottom));
            }
            else
            {
                // Documents that cannot convert coordinates get the rectangle's values copied
                // directly.
                commentThread.SetAreaLeft(areaRect.Left);
                commentThread.SetAreaTop(areaRect.Top);
                commentThread.SetAreaRight(areaRect.Right);
                commentThread.SetAreaBottom(areaRect.Bottom);
            }
        }
    }
}
