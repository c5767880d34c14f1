using System.Drawing;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    /// <summary>
    /// A polygon of straight edges (the base of the collapsible polygon and the blanket). Not in
    /// the tree: written from its subclasses. Its vertex list is the polygon's vertices (1-based in
    /// the polygon API); the area is filled half transparent (alpha 125, as the collapsible
    /// rectangle does) when the polygon is solid and not collapsed, then the border is drawn.
    /// </summary>
    public class StraightPolygonDrawGraphObject : PolygonDrawGraphObject
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is IStraightPolygon poly))
            {
                return;
            }
            DrawNormal(context, graphicalObject, poly, poly.GetState_LineStyle(), ColorManager.FromDelphiColor(poly.GetState_Color()));
        }

        /// <summary>
        /// Draws the polygon's fill and border in the given line style. The button colour is the
        /// subclasses' (the base draws no button).
        /// </summary>
        protected virtual void DrawNormal(ISchPainterContext context, DrawObjectInfo objectInfo, IStraightPolygon poly, TLineStyle lineStyle, Color buttonColor)
        {
            Point[] points = SetupVertexList(poly);
            if (points.Length < 2)
            {
                return;
            }
            Color color = ColorManager.FromDelphiColor(poly.GetState_Color());
            PenInfo pen = GetPenInfo(context, color, SchematicConstants.LineWidth[poly.GetState_LineWidth()], default, 1f);
            pen.DashStyle = SchematicConstants.LineStyle[lineStyle];
            if (points.Length > 2 && (poly.GetState_IsSolid() || IsCollapsed(poly)))
            {
                Color areaColor = ColorManager.FromDelphiColor(poly.GetState_AreaColor());
                if (poly.GetState_Transparent() || IsCollapsed(poly))
                {
                    areaColor = Color.FromArgb(125, areaColor);
                }
                FillPolygon(context, GetBrushInfo(context, areaColor, false), points);
            }
            DrawNormalBorder(context, pen, points);
        }

        /// <summary>
        /// The closed border through the points.
        /// </summary>
        protected virtual void DrawNormalBorder(ISchPainterContext context, PenInfo pen, Point[] points)
        {
            if (points.Length > 2)
            {
                DrawPolygon(context, pen, points);
            }
            else if (points.Length == 2)
            {
                DrawLine(context, pen, points[0].X, points[0].Y, points[1].X, points[1].Y);
            }
        }

        protected virtual Point[] SetupVertexList(IStraightPolygon poly)
        {
            Point[] points = new Point[poly.GetState_VerticesCount()];
            for (int i = 0; i < points.Length; ++i)
            {
                var location = poly.GetState_Vertex(i + 1);
                points[i] = new Point(location.X, location.Y);
            }
            return points;
        }

        /// <summary>
        /// A straight polygon never collapses; the collapsible one asks its state.
        /// </summary>
        protected virtual bool IsCollapsed(IStraightPolygon poly)
        {
            return false;
        }
    }
}
