/*
 * Draws schematic rectangles and handles their resize interaction. DoDraw fills a solid interior,
 * half transparent when requested, and then strokes the outline with a table-driven width and dash
 * style. When the rectangle is selected, eight resize handles sit on the corners and edge
 * midpoints of its NonAccessibleChildrenBounds. PrepareGraphicalHandlesLocation places them both
 * for drawing and for hit testing, so the drawn handles and the hit areas share positions.
 */
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Painter.Extensions;
using Melnotro.GeometryMaker;
using System.Drawing;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
	public class RectangleDrawGraphObject : DrawGraphObjectBase
	{
		/// <summary>
		/// The eight handle points. Names with "Top" hold the bounds' Bottom (the larger Y), and
		/// names with "Bottom" hold its Top.
		/// </summary>
		private struct Handles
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

		public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			if (graphicalObject.DrawObj is not IRectangle rectangle)
			{
				return;
			}
			bool transparent = rectangle.GetState_Transparent();
			Color color = ColorManager.FromDelphiColor(rectangle.GetState_Color());
			TLocation location = rectangle.GetState_Location();
			TLocation corner = rectangle.GetState_Corner();
			// Line width and line style are indices into SchematicConstants tables; miter joins
			// give the outline sharp corners.
			PenInfo penInfo = GetPenInfo(context, color, SchematicConstants.LineWidth[rectangle.GetState_LineWidth()], default(DashStyleInfo));
			penInfo.DashStyle = SchematicConstants.LineStyle[rectangle.GetState_LineStyle()];
			penInfo.LineJoin = SharpDX.Direct2D1.LineJoin.Miter;
			if (rectangle.GetState_IsSolid())
			{
				Color areaColor = ColorManager.FromDelphiColor(rectangle.GetState_AreaColor());
				// A transparent fill keeps the area colour but sets alpha to 125 of 255.
				if (transparent)
				{
					areaColor = Color.FromArgb(125, areaColor);
				}
				BrushInfo brushInfo = GetBrushInfo(context, areaColor);
				FillRectangle(context, brushInfo, location.X, location.Y, corner.X, corner.Y);
			}
			// The outline is drawn after the fill so it stays on top of it.
			DrawRectangle(context, penInfo, location.X, location.Y, corner.X, corner.Y);
		}

		/// <summary>
		/// All eight handles share one brush and one pen.
		/// </summary>
		public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			Handles handles = PrepareGraphicalHandlesLocation(graphicalObject);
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
		/// Midpoints use integer division: bounds with Left 0 and width 1001 put the middle handles
		/// at X 500.
		/// </summary>
		private Handles PrepareGraphicalHandlesLocation(DrawObjectInfo graphicalObject)
		{
			Rectangle nonAccessibleChildrenBounds = graphicalObject.NonAccessibleChildrenBounds;
			return new Handles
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
			// Objects that are not rectangles never hit.
			if (!(graphObject.DrawObj is IRectangle))
			{
				return THitTestResult.eHitTest_Fail;
			}
			// Handles are hit-tested only while the object is selected, in a fixed order where the
			// first match wins. Corners come before sides, so where handles overlap on a small
			// rectangle a corner resize is reported. Otherwise, or on a miss, the base hit test
			// decides.
			if (graphObject.Selected)
			{
				Handles handles = PrepareGraphicalHandlesLocation(graphObject);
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
			return base.HitTest(context, graphObject, hitTester, x, y);
		}
	}
}
