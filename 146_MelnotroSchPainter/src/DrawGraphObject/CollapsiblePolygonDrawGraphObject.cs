/*
 * Extends straight polygon drawing with a collapsed state. When collapsed, SetupVertexList swaps
 * the outline for the bounding rectangle, handles are suppressed, guide lines trace that rectangle
 * and hit tests always fail. When expanded, drawing, handles and hit testing defer to the base,
 * and this class draws no guide lines. In both states a triangular collapse button is drawn over
 * the base drawing, and its triangle is mirrored between the two states.
 */
using System;
using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class CollapsiblePolygonDrawGraphObject : StraightPolygonDrawGraphObject
    {
        /// <summary>
        /// draw the CollapsiblePolygon Object
        /// </summary>
        protected override void DrawNormal(ISchPainterContext context, DrawObjectInfo objectInfo, IStraightPolygon poly, TLineStyle lineStyle, Color buttonColor)
        {
            // A missing owner document draws nothing, not even the base polygon.
            if (context.DrawProperties.OwnerDocument == null)
            {
                return;
            }
            base.DrawNormal(context, objectInfo, poly, lineStyle, buttonColor);
            if (!(poly is ICollapsiblePolygon collapsiblePolygon))
            {
                return;
            }
            // The button is drawn after the base so it sits on top, and only for polygons that are
            // collapsible.
            Point[] points = SetupCollapseButtonVerticesArray(collapsiblePolygon);
            Color drawingColorForObject = DrawGraphObjectBase.GetDrawingColorForObject(objectInfo, context, buttonColor, null);
            // The button color starts from buttonColor as adjusted by GetDrawingColorForObject,
            // then is split with the polygon's own color.
            drawingColorForObject = ColorManager.ColorSplit(ColorManager.FromDelphiColor(poly.GetState_Color()), drawingColorForObject);
            PenInfo polyLinePenInfo = GetPenInfo(context, drawingColorForObject, 0, DashStyleInfo.Solid);
            DrawPolygon(context, polyLinePenInfo, points);
        }
        protected override Point[] SetupVertexList(IStraightPolygon poly)
        {
            // Min and max normalize the bounds so reversed corners still give the order min-min,
            // min-max, max-max, max-min. Bounds with x1 = 10 and x2 = 2 give minX = 2 and maxX =
            // 10.
            if (IsCollapsed(poly))
            {
                Point[] vertices = new Point[4];
                TCoordRect bounds = poly.GetState_OwnBoundingRectangle();
                int minX = Math.Min(bounds.x1, bounds.x2);
                int maxX = Math.Max(bounds.x1, bounds.x2);
                int minY = Math.Min(bounds.y1, bounds.y2);
                int maxY = Math.Max(bounds.y1, bounds.y2);
                vertices[0] = new Point(minX, minY);
                vertices[1] = new Point(minX, maxY);
                vertices[2] = new Point(maxX, maxY);
                vertices[3] = new Point(maxX, minY);
                return vertices;
            }
            return base.SetupVertexList(poly);
        }
        protected override bool IsCollapsed(IStraightPolygon poly)
        {
            // A polygon that is not collapsible counts as expanded.
            return (poly as ICollapsiblePolygon)?.GetState_Collapsed() ?? false;
        }
        /// <summary>
        /// When expanded, the triangle's base runs along the button's Top edge with its apex
        /// centered at Bottom - 100000. When collapsed, the base is on Bottom with the apex at Top
        /// + 100000. An expanded button rectangle with Left 0, Right 200000, Top 0 and Bottom
        /// 300000 gives (0,0), (200000,0) and (100000,200000).
        /// </summary>
        private Point[] SetupCollapseButtonVerticesArray(ICollapsiblePolygon poly)
        {
            Point[] vertices = new Point[3];
            System.Drawing.Rectangle rectangle = TCoordRectHelper.ToRectangle(poly.GetState_CollapseButtonRectangle());
            if (!poly.GetState_Collapsed())
            {
                vertices[0] = new Point(rectangle.Left, rectangle.Top);
                vertices[1] = new Point(rectangle.Right, rectangle.Top);
                vertices[2] = new Point((rectangle.Left + rectangle.Right) / 2, rectangle.Bottom - 100000);
            }
            else
            {
                vertices[0] = new Point(rectangle.Left, rectangle.Bottom);
                vertices[1] = new Point(rectangle.Right, rectangle.Bottom);
                vertices[2] = new Point((rectangle.Left + rectangle.Right) / 2, rectangle.Top + 100000);
            }
            return vertices;
        }
        /// <summary>
        /// Draw the original and handles dependong on the collapsed state of the CollapsiblePolygon Object
        /// </summary>
        public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ICollapsiblePolygon collapsiblePolygon))
            {
                return;
            }
            // Collapsed polygons show no graphical handles.
            if (!collapsiblePolygon.GetState_Collapsed())
            {
                base.DrawGraphicalHandles(graphicalObject, context);
            }
        }
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ICollapsiblePolygon collapsiblePolygon))
            {
                return;
            }
            // Only collapsed polygons get guide lines here, and the base guide-line drawing is
            // never called.
            if (collapsiblePolygon.GetState_Collapsed())
            {
                System.Drawing.Rectangle rectangle = TCoordRectHelper.ToRectangle(collapsiblePolygon.GetState_OwnBoundingRectangle());
                PenInfo guideLinePenInfo = GetGuideLinePenInfo(context, graphicalObject);
                DrawRectangle(context, guideLinePenInfo, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
            }
        }
        /// <summary>
        /// find out if a click with an IHitTester object is within the bounds of the collapsed polygon object
        /// </summary>
        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
        {
            if (!(graphObject.DrawObj is ICollapsiblePolygon collapsiblePolygon))
            {
                return THitTestResult.eHitTest_Fail;
            }
            // Hit tests on collapsed polygons always fail, and expanded ones defer to the base.
            if (collapsiblePolygon.GetState_Collapsed())
            {
                return THitTestResult.eHitTest_Fail;
            }
            return base.HitTest(context, graphObject, hitTester, x, y);
        }
    }
}
