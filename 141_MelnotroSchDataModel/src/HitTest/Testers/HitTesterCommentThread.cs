/*
 * Tests comment threads, review graphics and, by fallback, any other object. An active thread hits
 * near its corner or inside its marker rectangle on the document's first graphical view. A review
 * graphic hits when any of its lines passes the polyline test. Any other object gets the inherited
 * bounding-rectangle test.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterCommentThread : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			bool result = false;
			if (graphicalObject is ICommentThread commentThread)
			{
				// The corner counts only for an active thread; the distance must be at most the
				// tolerance.
				result = commentThread.GetIsActive() && !(GeometryUtils.GetDistanceBetweenLocations(commentThread.GetCorner(), location) > (double)tolerance);
				if (result)
				{
					return result;
				}
				ISchDocument ownerDocument = SchInterfaces.GetOwnerDocument(graphicalObject);
				if (ownerDocument != null)
				{
					// The marker rectangle depends on the view, so without an owner document or a
					// graphical view only the corner test applies.
					ISCH_GraphicalViewInterface graphicalView = ownerDocument.ServerDocument().GetFirstGraphicalView();
					if (graphicalView != null)
					{
						result = GeometryUtils.LocationInsideRect(location, CommentUtils.GetCommentThreadMarkerRect(commentThread, graphicalView));
					}
				}
				return result;
			}
			if (graphicalObject is IReviewGraphicalObject reviewGraphicalObject)
			{
				HitTesterPolyline hitTesterPolyline = new HitTesterPolyline();
				// Each line is tested with the same tolerance, and the first line hit ends the
				// loop.
				RT_SafeInterfaceList.ISafeInterfaceList lines = reviewGraphicalObject.GetLines();
				int i = 0;
				for (int count = lines.GetCount_ISafeInterfaceList(); i < count; i++)
				{
					if (hitTesterPolyline.Test(lines.Get_ISafeInterfaceList(i) as IGraphicalObject, location, tolerance))
					{
						return true;
					}
				}
				return result;
			}
			return base.Test(graphicalObject, location, tolerance);
		}
	}
}
