using System;
using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    /// <summary>
    /// Rectangle that can collapse. It is filled half transparent, and its collapse button is drawn
    /// only when the button lies inside the rectangle.
    /// </summary>
    public class CollapsibleRectangleDrawGraphObject : RectangleDrawGraphObject
    {
        protected Point[] SetupVertexList(ICollapsibleRectangle obj)
        {
            Point[] array = new Point[4];
            TCoordRect tCoordRect = obj.GetState_OwnBoundingRectangle();
            int num = Math.Min(tCoordRect.x1, tCoordRect.x2);
            int num2 = Math.Max(tCoordRect.x1, tCoordRect.x2);
            int num3 = Math.Min(tCoordRect.y1, tCoordRect.y2);
            int num4 = Math.Max(tCoordRect.y1, tCoordRect.y2);
            array[0] = new Point(num, num3);
            array[1] = new Point(num, num4);
            array[2] = new Point(num2, num4);
            array[3] = new Point(num2, num3);
            return array;
        }
        protected Point[] SetupCollapseButtonVerticesArray(ICollapsibleRectangle obj)
        {
            System.Drawing.Rectangle rectangle = TCoordRectHelper.ToRectangle(obj.GetState_CollapseButtonRectangle());
            System.Drawing.Rectangle rectangle2 = TCoordRectHelper.ToRectangle(obj.GetState_OwnBoundingRectangle());
            // Growing the bounds by 1 on each side lets a button that touches the edge still count
            // as inside.
            rectangle2.Inflate(1, 1);
            if (!rectangle2.Contains(rectangle))
            {
                // An empty array tells DrawNormal to skip the button.
                return new Point[0];
            }
            Point[] array = new Point[3];
            if (obj.GetState_Collapsed())
            {
                array[0] = new Point(rectangle.Left, rectangle.Bottom);
                array[1] = new Point(rectangle.Right, rectangle.Bottom);
                // Collapsed: the triangle points up from the bottom edge, with its tip 100000
                // below the top. Expanded: it points down from the top edge.
                array[2] = new Point((rectangle.Left + rectangle.Right) / 2, rectangle.Top + 100000);
            }
            else
            {
                array[0] = new Point(rectangle.Left, rectangle.Top);
                array[1] = new Point(rectangle.Right, rectangle.Top);
                array[2] = new Point((rectangle.Left + rectangle.Right) / 2, rectangle.Bottom - 100000);
            }
            return array;
        }
        private bool IsPlaced(ICollapsibleRectangle rect)
        {
            return rect.GetState_Original()?.GetState_IsInContainer() ?? false;
        }
        /// <summary>
        /// draw the rectangle objects and the collapse button
        /// </summary>
        protected virtual void DrawNormal(ISchPainterContext context, DrawObjectInfo graphicalObject, ICollapsibleRectangle rect, Color buttonColor)
        {
            if (context.DrawProperties.OwnerDocument == null)
            {
                return;
            }
            Point[] points = SetupVertexList(rect);
            Color color = ColorManager.FromDelphiColor(rect.GetState_Color());
            PenInfo penInfo = GetPenInfo(context, color, SchematicConstants.LineWidth[rect.GetState_LineWidth()], DashStyleInfo.Solid);
            DrawPolygon(context, penInfo, points);
            Color color2 = ColorManager.FromDelphiColor(rect.GetState_AreaColor());
            // The area fill uses alpha 125. It is drawn after the outline, over the same points.
            BrushInfo brushInfo = DrawGraphObjectBase.GetBrushInfo(context, Color.FromArgb(125, color2));
            FillPolygon(context, brushInfo, points);
            Point[] array = SetupCollapseButtonVerticesArray(rect);
            if (array.Length != 0)
            {
                Color drawingColorForObject = DrawGraphObjectBase.GetDrawingColorForObject(graphicalObject, context, buttonColor, null);
                PenInfo penInfo2 = GetPenInfo(context, ColorManager.ColorSplit(color, drawingColorForObject), 0, DashStyleInfo.Solid);
                // The button fill blends with a 0.8 weight, while the outline uses the default
                // blend.
                BrushInfo brushInfo2 = DrawGraphObjectBase.GetBrushInfo(context, ColorManager.ColorSplit(color2, drawingColorForObject, 0.8));
                DrawPolygon(context, penInfo2, array);
                FillPolygon(context, brushInfo2, array);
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
                // This uses the cached bounding rectangle from the draw info, not the one read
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
            // Collapsed rectangles never report a hit.
            if (collapsibleRectangle.GetState_Collapsed())
            {
                return THitTestResult.eHitTest_Fail;
            }
            return base.HitTest(context, graphObject, hitTester, x, y);
        }
    }
}
