/*
 * Draws a schematic arc object, its selection handles and its edit guide lines, and maps a pointer
 * position to a resize action on it. Each entry point reads the arc's state afresh. The handle
 * positions come from one shared helper, so the points that are drawn and the points that are
 * hit-tested are the same. Objects that are not arcs are ignored, or fail the hit test.
 */
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using System.Drawing;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class ArcDrawGraphObject : DrawGraphObjectBase
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (graphicalObject.DrawObj is not IArc arc)
            {
                return;
            }

            // Only DoDraw normalizes the angles; the handle, hit-test and guide-line code below
            // uses the raw stored values.
            float startAngle = GeometryUtils.NormalizeAngle((float)arc.GetState_StartAngle());
            float endAngle = GeometryUtils.NormalizeAngle((float)arc.GetState_EndAngle());
            TLocation location = arc.GetState_Location();
            int radius = arc.GetState_Radius();
            Color drawColor = ColorManager.FromDelphiColor(arc.GetState_Color());
            // The stored line width is used as an index into SchematicConstants.LineWidth, so it
            // must lie within that table.
            PenInfo penInfo = GetPenInfo(context, drawColor, SchematicConstants.LineWidth[arc.GetState_LineWidth()], DashStyleInfo.Solid, 1f);
            // A full circle is recognized by equal normalized angles or by a 0/360 pair in either
            // order, so a span stored as 0 to 360 still counts. The DrawArc call after this block
            // runs for every arc, including this case.
            if (startAngle == endAngle || (startAngle == 0.0 && endAngle == 360.0) || (endAngle == 0.0 && startAngle == 360.0))
            {
                DrawCircle(context, penInfo, location.X, location.Y, radius);
            }

            DrawArc(context, penInfo, location.X, location.Y, radius, radius, startAngle, endAngle);
        }

        public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (graphicalObject.DrawObj is not IArc arc)
            {
                return;
            }

            // Handles are drawn in the order end, radius, start, so the start handle is drawn last
            // and sits on top where handles overlap.
            Handles locations = PrepareGraphicalHandlesLocation(arc);
            BrushInfo brushInfo = GetGraphicalHandleBrush(context, graphicalObject);
            PenInfo penInfo = GetGraphicalHandlePen(context);
            DrawGraphicalHandle(context, locations.EndAngleLocation, brushInfo, penInfo);
            DrawGraphicalHandle(context, locations.RadiusLocation, brushInfo, penInfo);
            DrawGraphicalHandle(context, locations.StartAngleLocation, brushInfo, penInfo);
        }

        private Handles PrepareGraphicalHandlesLocation(IArc arc)
        {
            float startAngle = (float)arc.GetState_StartAngle();
            float endAngle = (float)arc.GetState_EndAngle();
            // For a span that wraps past zero, MiddleAngle adds 180. Start 300 and end 60 give
            // (300 + 60) / 2 + 180 = 360, the point midway along the arc, while start 30 and end
            // 90 give 60.
            float middleAngle = Utils.MiddleAngle(startAngle, endAngle);
            TLocation location = arc.GetState_Location();
            int radius = arc.GetState_Radius();
            return new Handles()
            {
                EndAngleLocation = GeometryUtils.GetPointFromAngle(location.X, location.Y, radius, endAngle),
                StartAngleLocation = GeometryUtils.GetPointFromAngle(location.X, location.Y, radius, startAngle),
                RadiusLocation = GeometryUtils.GetPointFromAngle(location.X, location.Y, radius, middleAngle),
            };
        }

        public override THitTestResult HitTest(
            ISchPainterContext context,
            DrawObjectInfo graphObject,
            ISCHHitTester hitTester,
            int x,
            int y
        )
        {
            if (graphObject.DrawObj is not IArc { } arc)
            {
                return THitTestResult.eHitTest_Fail;
            }

            // Handles react only while the object is selected. They are tested in the order end,
            // start, radius, and the first match wins, so where two handles overlap the end-angle
            // handle takes precedence. A miss on all three falls through to the base hit test.
            if (graphObject.Selected)
            {
                Handles handles = PrepareGraphicalHandlesLocation(arc);
                if (context.Settings.IsPointOnHandle(handles.EndAngleLocation, x, y))
                {
                    return THitTestResult.eHitTest_Resize_EndAngle;
                }
                if (context.Settings.IsPointOnHandle(handles.StartAngleLocation, x, y))
                {
                    return THitTestResult.eHitTest_Resize_StartAngle;
                }
                if (context.Settings.IsPointOnHandle(handles.RadiusLocation, x, y))
                {
                    return THitTestResult.eHitTest_Resize_Radius;
                }
            }
            return base.HitTest(context, graphObject, hitTester, x, y);
        }

        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (graphicalObject.DrawObj is not IArc arc)
            {
                return;
            }

            float startAngle = (float)arc.GetState_StartAngle();
            float endAngle = (float)arc.GetState_EndAngle();
            TLocation location = arc.GetState_Location();
            int radius = arc.GetState_Radius();
            Point startAnglePoint = GeometryUtils.GetPointFromAngle(location.X, location.Y, radius, startAngle);
            PenInfo penInfo = GetGuideLinePenInfo(context, graphicalObject);
            // The first radius line, from the centre to the start point, is drawn even when both
            // angles are equal.
            DrawLine(context, penInfo, location.X, location.Y, startAnglePoint.X, startAnglePoint.Y);
            if (startAngle != endAngle)
            {
                Point endAnglePoint = GeometryUtils.GetPointFromAngle(location.X, location.Y, radius, endAngle);
                DrawLine(context, penInfo, location.X, location.Y, endAnglePoint.X, endAnglePoint.Y);
                // The angles are passed swapped compared with DoDraw, running from end to start.
                DrawArc(context, penInfo, location.X, location.Y, radius, radius, endAngle, startAngle);
            }
        }

        /// <summary>
        /// Three points on the arc's circle: the two ends and the middle of the span, which serves
        /// as the radius handle.
        /// </summary>
        private struct Handles
        {
            public Point EndAngleLocation;

            public Point StartAngleLocation;

            public Point RadiusLocation;
        }
    }
}
