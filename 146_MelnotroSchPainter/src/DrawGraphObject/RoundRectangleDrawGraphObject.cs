/*
 * Draws a rounded rectangle, and adds four handles at the points where its corner radii meet on
 * top of the parent class's handles. DoDraw reads the location, opposite corner, radii, colours
 * and styles from the IRoundRectangle, then fills and outlines the shape.
 * PrepareGraphicalHandlesLocation computes the radius handle points that DrawGraphicalHandles and
 * HitTest both use, so the drawn and clickable handles match. Both of those methods then pass on
 * to the parent class.
 */
using Rt_Schematic;
using System.Drawing;
using SCHInterfaces;
using rt_basic;
using Melnotro.GeometryMaker;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
	public class RoundRectangleDrawGraphObject : RectangleDrawGraphObject
	{
		
		public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			IRoundRectangle roundRectangle = graphicalObject.DrawObj as IRoundRectangle;
			if (roundRectangle == null)
			{
				return;
			}
			Color color = ColorManager.FromDelphiColor(roundRectangle.GetState_Color());
			TLocation location = roundRectangle.GetState_Location();
			TLocation corner = roundRectangle.GetState_Corner();
			// A zero width or height draws nothing, neither fill nor outline.
			if (location.X == corner.X || location.Y == corner.Y)
			{
				return;
			}
			// The pen is built solid, and then its DashStyle is replaced by the LineStyle table
			// entry, so the stored line style is what gets drawn.
			PenInfo penInfo = base.GetPenInfo(context, color, SchematicConstants.LineWidth[roundRectangle.GetState_LineWidth()], DashStyleInfo.Solid, 1f);
			penInfo.DashStyle = SchematicConstants.LineStyle[roundRectangle.GetState_LineStyle()];
			int cornerXRadius = roundRectangle.GetState_CornerXRadius();
			int cornerYRadius = roundRectangle.GetState_CornerYRadius();
			if (roundRectangle.GetState_IsSolid())
			{
				Color areaColor = ColorManager.FromDelphiColor(roundRectangle.GetState_AreaColor());
				if (roundRectangle.GetState_Transparent())
				{
					// Alpha 125 out of 255 lets about half of what lies beneath show through the
					// fill.
					areaColor = Color.FromArgb(125, areaColor);
				}
				BrushInfo brushInfo = DrawGraphObjectBase.GetBrushInfo(context, areaColor, false);
				// The fill is drawn before the outline so that the border stays visible on top of
				// it.
				base.FillRoundedRectangle(context, brushInfo, location.X, location.Y, corner.X, corner.Y, cornerXRadius, cornerYRadius);
			}
			base.DrawRoundedRectangle(context, penInfo, location.X, location.Y, corner.X, corner.Y, cornerXRadius, cornerYRadius);
			
		}
		
		/// <summary>
		/// A private struct that holds only the four radius handles.
		/// </summary>
		private struct Handles
		{
			
			public Point LocationRoundLeftTop;
			
			public Point LocationRoundLeftBottom;
			
			public Point LocationRoundRightTop;
			
			public Point LocationRoundRightBottom;
		}
		
		public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			IRoundRectangle roundRectangle = graphicalObject.DrawObj as IRoundRectangle;
			if (roundRectangle == null)
			{
				return;
			}
			RoundRectangleDrawGraphObject.Handles handles = this.PrepareGraphicalHandlesLocation(roundRectangle);
			BrushInfo graphicalHandleBrush = GetGraphicalHandleBrush(context, graphicalObject);
			PenInfo graphicalHandlePen = GetGraphicalHandlePen(context);
			DrawGraphicalHandle(context, handles.LocationRoundLeftTop, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationRoundLeftBottom, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationRoundRightTop, graphicalHandleBrush, graphicalHandlePen);
			DrawGraphicalHandle(context, handles.LocationRoundRightBottom, graphicalHandleBrush, graphicalHandlePen);
			// The parent class's rectangle handles are drawn after the radius handles, and so over
			// them.
			base.DrawGraphicalHandles(graphicalObject, context);
		}
		
		/// <summary>
		/// Each point is offset from its corner by the radii, and the points fall inside the shape
		/// only when location is less than corner on both axes. E.g. location (0,0), corner
		/// (100,80) and radii 10 and 5 give LeftTop (10,5), LeftBottom (10,75), RightTop (90,5) and
		/// RightBottom (90,75).
		/// </summary>
		private RoundRectangleDrawGraphObject.Handles PrepareGraphicalHandlesLocation(IRoundRectangle rectangle)
		{
			TLocation location = rectangle.GetState_Location();
			TLocation corner = rectangle.GetState_Corner();
			int cornerXRadius = rectangle.GetState_CornerXRadius();
			int cornerYRadius = rectangle.GetState_CornerYRadius();
			return new RoundRectangleDrawGraphObject.Handles
			{
				LocationRoundLeftBottom = new Point(location.X + cornerXRadius, corner.Y - cornerYRadius),
				LocationRoundLeftTop = new Point(location.X + cornerXRadius, location.Y + cornerYRadius),
				LocationRoundRightBottom = new Point(corner.X - cornerXRadius, corner.Y - cornerYRadius),
				LocationRoundRightTop = new Point(corner.X - cornerXRadius, location.Y + cornerYRadius)
			};
		}
		
		public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
		{
			IRoundRectangle roundRectangle = graphObject.DrawObj as IRoundRectangle;
			// An object that is not an IRoundRectangle fails at once, without reaching the parent
			// class's test.
			if (roundRectangle == null)
			{
				return THitTestResult.eHitTest_Fail;
			}
			// Radius handles are tested only while the object is selected, and before the parent
			// class's test, so where one overlaps a parent handle the result returned here wins.
			if (graphObject.Selected)
			{
				RoundRectangleDrawGraphObject.Handles handles = this.PrepareGraphicalHandlesLocation(roundRectangle);
				if (context.Settings.IsPointOnHandle(handles.LocationRoundLeftTop, x, y))
				{
					return THitTestResult.eHitTest_Resize_CornerTopRight;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationRoundLeftBottom, x, y))
				{
					return THitTestResult.eHitTest_Resize_CornerBottomLeft;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationRoundRightTop, x, y))
				{
					return THitTestResult.eHitTest_Resize_CornerTopLeft;
				}
				if (context.Settings.IsPointOnHandle(handles.LocationRoundRightBottom, x, y))
				{
					return THitTestResult.eHitTest_Resize_CornerBottomRight;
				}
			}
			// No radius handle was hit, so the parent class's rectangle test decides.
			return base.HitTest(context, graphObject, hitTester, x, y);
		}

	}
	
}
