/*
 * Draws a collapsible rectangle as an outline with a half-transparent fill, plus a triangular
 * collapse button when the button rectangle lies within the object's bounds. The collapsed state
 * controls the interaction. Collapsed rectangles get no graphical handles, get guide lines around
 * their bounding rectangle and always fail hit tests. Expanded ones defer handles and hit testing
 * to the base and get no guide lines from this class.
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
    public class CollapsibleRectangleDrawGraphObject : RectangleDrawGraphObject
    {
        /// <summary>
        /// Min and max normalize the bounds, so the corners come out in the order min-min, min-max,
        /// max-max, max-min whichever way x1/x2 and y1/y2 are stored.
        /// </summary>
        protected Point[] SetupVertexList(ICollapsibleRectangle obj)
        {
            Point[] vertices = new Point[4];
            TCoordRect bounds = obj.GetState_OwnBoundingRectangle();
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
        protected Point[] SetupCollapseButtonVerticesArray(ICollapsibleRectangle obj)
        {
            System.Drawing.Rectangle rectangle = TCoordRectHelper.ToRectangle(obj.GetState_CollapseButtonRectangle());
            System.Drawing.Rectangle bounds = TCoordRectHelper.ToRectangle(obj.GetState_OwnBoundingRectangle());
            // Inflating by 1 on each side lets a button that touches the bounds edge still count
            // as inside. A button outside the bounds yields an empty array, and DrawNormal then
            // skips the button.
            bounds.Inflate(1, 1);
            if (!bounds.Contains(rectangle))
            {
                return new Point[0];
            }
            Point[] vertices = new Point[3];
            // Collapsed puts the triangle's base on the Bottom edge with the apex at Top + 100000.
            // Expanded mirrors this, with the base on Top and the apex at Bottom - 100000, both
            // apexes centered horizontally.
            if (obj.GetState_Collapsed())
            {
                vertices[0] = new Point(rectangle.Left, rectangle.Bottom);
                vertices[1] = new Point(rectangle.Right, rectangle.Bottom);
                vertices[2] = new Point((rectangle.Left + rectangle.Right) / 2, rectangle.Top + 100000);
            }
            else
            {
                vertices[0] = new Point(rectangle.Left, rectangle.Top);
                vertices[1] = new Point(rectangle.Right, rectangle.Top);
                vertices[2] = new Point((rectangle.Left + rectangle.Right) / 2, rectangle.Bottom - 100000);
            }
            return vertices;
        }
        private bool IsPlaced(ICollapsibleRectangle rect)
        {
            // True only when the original object exists and reports being in a container. A null
            // original gives false.
            return rect.GetState_Original()?.GetState_IsInContainer() ?? false;
        }
        /// <summary>
        /// draw the rectangle objects and the collapse button
        /// </summary>
        protected virtual void DrawNormal(ISchPainterContext context, DrawObjectInfo graphicalObject, ICollapsibleRectangle rect, Color buttonColor)
        {
            // A missing owner document draws nothing.
            if (context.DrawProperties.OwnerDocument == null)
            {
                return;
            }
            Point[] points = SetupVertexList(rect);
            Color color = ColorManager.FromDelphiColor(rect.GetState_Color());
            // The outline pen width comes from the LineWidth table indexed by the rectangle's
            // line-width state.
            PenInfo penInfo = GetPenInfo(context, color, SchematicConstants.LineWidth[rect.GetState_LineWidth()], DashStyleInfo.Solid);
            DrawPolygon(context, penInfo, points);
            Color areaColor = ColorManager.FromDelphiColor(rect.GetState_AreaColor());
            // The fill uses the area color at alpha 125 out of 255. The outline is drawn before
            // the fill.
            BrushInfo brushInfo = DrawGraphObjectBase.GetBrushInfo(context, Color.FromArgb(125, areaColor));
            FillPolygon(context, brushInfo, points);
            Point[] buttonVertices = SetupCollapseButtonVerticesArray(rect);
            if (buttonVertices.Length != 0)
            {
                // The button pen splits the outline color with the object drawing color. The brush
                // splits the area color with the same color using the 0.8 factor.
                Color drawingColorForObject = DrawGraphObjectBase.GetDrawingColorForObject(graphicalObject, context, buttonColor, null);
                PenInfo buttonPenInfo = GetPenInfo(context, ColorManager.ColorSplit(color, drawingColorForObject), 0, DashStyleInfo.Solid);
                BrushInfo buttonBrushInfo = DrawGraphObjectBase.GetBrushInfo(context, ColorManager.ColorSplit(areaColor, drawingColorForObject, 0.8));
                DrawPolygon(context, buttonPenInfo, buttonVertices);
                FillPolygon(context, buttonBrushInfo, buttonVertices);
            }
        }
        public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ICollapsibleRectangle collapsibleRectangle))
            {
                return;
            }
            // Collapsed rectangles show no graphical handles.
            if (!collapsibleRectangle.GetState_Collapsed())
            {
                base.DrawGraphicalHandles(graphicalObject, context);
            }
        }
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ICollapsibleRectangle collapsibleRectangle))
            {
                return;
            }
            if (collapsibleRectangle.GetState_Collapsed())
            {
                // Uses the bounding rectangle cached on the DrawObjectInfo rather than reading it
                // from the object.
                TCoordRect ownBoundingRectangle = graphicalObject.OwnBoundingRectangle;
                PenInfo guideLinePenInfo = GetGuideLinePenInfo(context, graphicalObject);
                DrawRectangle(context, guideLinePenInfo, ownBoundingRectangle.Left, ownBoundingRectangle.Top, ownBoundingRectangle.Right, ownBoundingRectangle.Bottom);
            }
        }
        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
        {
            if (!(graphObject.DrawObj is ICollapsibleRectangle collapsibleRectangle))
            {
                return THitTestResult.eHitTest_Fail;
            }
            // Hit tests on collapsed rectangles always fail, and expanded ones defer to the base.
            if (collapsibleRectangle.GetState_Collapsed())
            {
                return THitTestResult.eHitTest_Fail;
            }
            return base.HitTest(context, graphObject, hitTester, x, y);
        }
    }
}
