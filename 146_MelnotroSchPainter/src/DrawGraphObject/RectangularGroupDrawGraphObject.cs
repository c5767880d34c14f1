/*
 * Draws and hit-tests the eight resize handles of a rectangular group. DrawGraphicalHandles and
 * HitTest both get their points from PrepareGraphicalHandlesLocation, which derives them from the
 * object's NonAccessibleChildrenBounds, so the drawn handles and the clickable handles are at the
 * same places. HitTest checks those handles only for a selected IRectangularGroup. When no handle
 * is under the point, it falls back to the parent class's test.
 */
using Melnotro.Sch.Painter;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using System.Drawing;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
	public class RectangularGroupDrawGraphObject : ParametrizedGroupDrawGraphObject
	{
		
		/// <summary>
		/// Gets the brush and pen once and draws all eight handles with them; the call order only
		/// decides which handle paints over another where they overlap.
		/// </summary>
		public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			RectangularGroupDrawGraphObject.Handles handles = PrepareGraphicalHandlesLocation(graphicalObject);
			BrushInfo graphicalHandleBrush = GetGraphicalHandleBrush(context, graphicalObject);
			PenInfo graphicalHandlePen = GetGraphicalHandlePen(context);
			DrawGraphicalHandle(context, handles.LocationRightTop, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationLeftBottom, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationLeftTop, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationRightBottom, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationLeftMidY, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationRightMidY, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationMidXTop, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationMidXBottom, graphicalHandleBrush, graphicalHandlePen);
		}
		
		/// <summary>
		/// Holds all handle points from a single call, so drawing and hit testing read the same
		/// set.
		/// </summary>
		protected struct Handles
		{
			
			public Point LocationRightTop;
			
			public Point LocationLeftBottom;
			
			public Point LocationLeftTop;
			
			public Point LocationRightBottom;
			
			public Point LocationLeftMidY;
			
			public Point LocationRightMidY;
			
			public Point LocationMidXTop;
			
			public Point LocationMidXBottom;
		}
		
		/// <summary>
		/// Corners use the bounds' edges, and midpoints average two edges with integer division,
		/// e.g. Left 0 and Right 9 give X 4. The larger-Y edge, Rectangle.Bottom, feeds the handles
		/// named Top, and Rectangle.Top feeds those named Bottom. The method is virtual, so a
		/// subclass can move the handles and both drawing and hit testing follow.
		/// </summary>
		protected virtual RectangularGroupDrawGraphObject.Handles PrepareGraphicalHandlesLocation(DrawObjectInfo graphicalObject)
		{
			Rectangle nonAccessibleChildrenBounds = graphicalObject.NonAccessibleChildrenBounds;
			return new RectangularGroupDrawGraphObject.Handles
			{
				LocationRightTop = new Point(nonAccessibleChildrenBounds.Right, nonAccessibleChildrenBounds.Bottom),
				LocationLeftBottom = new Point(nonAccessibleChildrenBounds.Left, nonAccessibleChildrenBounds.Top),
				LocationLeftTop = new Point(nonAccessibleChildrenBounds.Left, nonAccessibleChildrenBounds.Bottom),
				LocationRightBottom = new Point(nonAccessibleChildrenBounds.Right, nonAccessibleChildrenBounds.Top),
				LocationLeftMidY = new Point(nonAccessibleChildrenBounds.Left, (nonAccessibleChildrenBounds.Bottom + nonAccessibleChildrenBounds.Top) / 2),
				LocationRightMidY = new Point(nonAccessibleChildrenBounds.Right, (nonAccessibleChildrenBounds.Bottom + nonAccessibleChildrenBounds.Top) / 2),
				LocationMidXTop = new Point((nonAccessibleChildrenBounds.Left + nonAccessibleChildrenBounds.Right) / 2, nonAccessibleChildrenBounds.Bottom),
				LocationMidXBottom = new Point((nonAccessibleChildrenBounds.Left + nonAccessibleChildrenBounds.Right) / 2, nonAccessibleChildrenBounds.Top)
			};
		}
		
		public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
		{
			// An object that is not an IRectangularGroup fails here, without reaching the parent
			// class's test.
			if (!(graphObject.DrawObj is IRectangularGroup))
			{
				return THitTestResult.eHitTest_Fail;
			}
			// Handles are clickable only while the object is selected.
			if (graphObject.Selected)
			{
				RectangularGroupDrawGraphObject.Handles handles = PrepareGraphicalHandlesLocation(graphObject);
				// Corners are tested before sides and the first match wins, so where a small
				// rectangle makes handles overlap, a corner resize is returned.
				if (context.Settings.IsPointOnHandle(handles.LocationRightTop, x, y))
				{
					return THitTestResult.eHitTest_Resize_CornerTopRight;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationLeftBottom, x, y))
				{
					return THitTestResult.eHitTest_Resize_CornerBottomLeft;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationLeftTop, x, y))
				{
					return THitTestResult.eHitTest_Resize_CornerTopLeft;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationRightBottom, x, y))
				{
					return THitTestResult.eHitTest_Resize_CornerBottomRight;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationLeftMidY, x, y))
				{
					return THitTestResult.eHitTest_Resize_SideLeft;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationRightMidY, x, y))
				{
					return THitTestResult.eHitTest_Resize_SideRight;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationMidXTop, x, y))
				{
					return THitTestResult.eHitTest_Resize_SideTop;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationMidXBottom, x, y))
				{
					return THitTestResult.eHitTest_Resize_SideBottom;
				}
			}
			// No handle was hit, or the object is not selected, so the parent class decides.
			return base.HitTest(context, graphObject, hitTester, x, y);
		}

	}
	
}
