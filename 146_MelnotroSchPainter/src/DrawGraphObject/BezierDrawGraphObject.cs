using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    /// <summary>
    /// Draws cubic Bézier chains by repeated midpoint subdivision, and falls back to straight
    /// segments below four vertices.
    /// </summary>
    public class BezierDrawGraphObject : BasicPolyLineDrawGrpahObject
    {
        /// <summary>
        /// Depth 5 gives 2^5 = 32 end points per segment. Together with the start point that makes
        /// NumBezPts = 33, so the two constants must change together.
        /// </summary>
        private const int BezDepth = 5;

        private const int NumBezPts = 33;

        /// <summary>
        /// fill an array of points that define a bezeir curve
        /// </summary>
        /// <param name="points">array of points to be drawn with dot at the end</param>
        /// <param name="index">index reference to the array</param>
        /// <param name="p0">reference to an individual point on the bezeir curve</param>
        /// <param name="p1">reference to an individual point on the bezeir curve</param>
        /// <param name="p2">reference to an individual point on the bezeir curve</param>
        /// <param name="p3">reference to an individual point on the bezeir curve</param>
        /// <param name="depth">index for the depth into the bezeir curve (used for recursion)</param>
        private void SubDivideBez(Point[] points, ref int index, Point p0, Point p1, Point p2, Point p3, int depth)
        {
            // Each leaf writes only its end point. The start point is written once by the caller,
            // so the shared points between pieces are not duplicated.
            if (depth == 0)
            {
                points[index] = p3;
                index++;
                return;
            }
            // De Casteljau split at t = 0.5. Integer division truncates, so points can drift by a
            // unit per level.
            Point p4 = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
            Point p5 = new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
            Point p6 = new Point((p2.X + p3.X) / 2, (p2.Y + p3.Y) / 2);
            Point p7 = new Point((p4.X + p5.X) / 2, (p4.Y + p5.Y) / 2);
            Point p8 = new Point((p5.X + p6.X) / 2, (p5.Y + p6.Y) / 2);
            Point p9 = new Point((p7.X + p8.X) / 2, (p7.Y + p8.Y) / 2);
            depth--;
            SubDivideBez(points, ref index, p0, p4, p7, p9, depth);
            SubDivideBez(points, ref index, p9, p8, p6, p3, depth);
        }
        /// <summary>
        /// Draw a bezier line by drawing 33 points on the screen
        /// 5 different depths into the curve
        /// </summary>
        private void DrawBezeirPart(ISchPainterContext context, PenInfo pen, Point c1, Point h1, Point h2, Point c2)
        {
            Point[] array = new Point[NumBezPts];
            array[0] = c1;
            int index = 1;
            // The literal 5 must match BezDepth, or the 33-slot array overflows or is left
            // part-filled.
            SubDivideBez(array, ref index, c1, h1, h2, c2, 5);
            base.DrawLines(context, pen, array);
        }
        /// <summary>
        /// Draw a bezier object
        /// </summary>
        /// <param name="bezier">IBezier object</param>
        private void DrawBezier(IBezier bezier, ISchPainterContext context)
        {
            PenInfo pen = GetPenInfo(context, bezier.GetState_Color(), SchematicConstants.LineWidth[bezier.GetState_LineWidth()], DashStyleInfo.Solid);
            int vCount = bezier.GetState_VerticesCount();
            // Segments share their end vertex: vertices 1-4, then 4-7, and so on. Vertices left
            // over after the last full group of three are not drawn. For example, 6 vertices draw
            // only the 1-4 segment.
            for (int vertexIndex = 1; vertexIndex + 3 <= vCount; vertexIndex += 3)
            {
                Point c1 = TLocationHelper.ToPoint(bezier.GetState_Vertex(vertexIndex));
                Point h = TLocationHelper.ToPoint(bezier.GetState_Vertex(vertexIndex + 1));
                Point h2 = TLocationHelper.ToPoint(bezier.GetState_Vertex(vertexIndex + 2));
                Point c2 = TLocationHelper.ToPoint(bezier.GetState_Vertex(vertexIndex + 3));
                DrawBezeirPart(context, pen, c1, h, h2, c2);
            }
        }
        /// <summary>
        /// Draws straight lines between the vertices or a bezier curve
        /// </summary>
        /// <param name="graphicalObject">The Object That should be visible in the contex of the second parameter</param>
        /// <param name="context">Defines the context in which the execution takes place. This contains smaller classes. eg: IPenCache</param>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is IBezier bezier))
            {
                return;
            }
            if (bezier.GetState_VerticesCount() >= 4)
            {
                DrawBezier(bezier, context);
            }
            else
            {
                base.DoDraw(graphicalObject, context);
            }
        }
    }
}
