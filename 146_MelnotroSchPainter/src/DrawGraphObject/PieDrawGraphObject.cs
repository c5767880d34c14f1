/*
 * Draws a pie sector: DoDraw reads the pie's angles, centre, radius and colours, GetPiePoints
 * turns them into a polygon of arc points closed at the centre, and the polygon is optionally
 * filled, then outlined.
 */
using System;
using System.Drawing;
using Melnotro.GeometryMaker;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class PieDrawGraphObject : ArcDrawGraphObject
    {
        private const int ApproximatePointCount = 100;

        private Point[] GetPiePoints(int x, int y, int radius, double startAngle, double endAngle)
        {
            // Adds whole turns to the end angle until it is not below the start, so the sweep is
            // never negative; start 300 and end 30 become a 90-degree sweep.
            while (endAngle < startAngle)
                endAngle += 360;

            // Round sector is drawn by by 100 lines.
            Point[] points = new Point[ApproximatePointCount + 1];
            // Dividing by 99 puts the 100 arc points exactly on both the start and end angles; a
            // 90-degree sweep steps about 0.909 degrees.
            double alphaStep = (endAngle - startAngle) / (ApproximatePointCount - 1);

            double alpha = GeometryUtils.Radian(startAngle);
            double Dalpha = GeometryUtils.Radian(alphaStep);
            for (int step =0; step <ApproximatePointCount; step++)
            {
                points[step]=new Point(
                    x + (int)Math.Round(radius * Math.Cos(alpha)),
                    y + (int)Math.Round(radius * Math.Sin(alpha)));
                alpha += Dalpha;
            }
            // The last slot holds the centre, closing the polygon into a wedge.
            points[ApproximatePointCount] = new Point(x, y);
            return points;
        }

        /// <inheritdoc />
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // First, need to unpack internal object in order to get what coordinates we must draw at
            var pie = ((object)graphicalObject.DrawObj) as SCHInterfaces.IPie;
            if (pie == null)
                return;

            double startAngle = pie.GetState_StartAngle();
            double endAngle = pie.GetState_EndAngle();
            rt_basic.TLocation location = pie.GetState_Location();
            int radius = pie.GetState_Radius();

            var foreColor = ColorManager.FromDelphiColor(pie.GetState_Color());
            PenInfo borderPen = GetPenInfo(context, foreColor, SchematicConstants.LineWidth[pie.GetState_LineWidth()], DashStyleInfo.Solid);

            var points = GetPiePoints(location.X, location.Y, radius, startAngle, endAngle);

            // Filling before outlining keeps the border on top of the area.
            if (pie.GetState_IsSolid())
            {
                BrushInfo areaBrush = GetBrushInfo(context, ColorManager.FromDelphiColor(pie.GetState_AreaColor()));
                FillPolygon(context, areaBrush, points);
            }
            DrawPolygon(context, borderPen, points);
        }
    }
}
