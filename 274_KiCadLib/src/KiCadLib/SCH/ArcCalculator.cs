/*
 * Derives the center, radius and start and end angles for an arc through three points, or for a
 * circle from two points. Each constructor runs the matching Calc once and stores the results in
 * properties with private setters.
 */
using System;

using SDKImporter.KiCad;
using SDKImporter.Common.Geometry;

namespace KiCadLib.SCH
{
    class ArcCalculator
    {
        public CoordPoint Center { get; private set; }
        public Double Radius { get; private set; }
        public Double AngleBegin { get; private set; }
        public Double AngleEnd { get; private set; }

        /// <summary>
        /// Radius stays 0 here; the Arc and Circle constructors chain to this one so that Center
        /// exists before Calc writes its X and Y.
        /// </summary>
        public ArcCalculator()
        {
            Center = new CoordPoint();
            AngleBegin = 0;
            AngleEnd = 0;
        }

        public ArcCalculator(Arc arc) : this()
        {
            Calc(arc);
        }

        public ArcCalculator(Circle circle) : this()
        {
            Calc(circle);
        }

        private void Calc(Arc arc)
        {
            Condition.Check(arc != null, "Arc is undefined.");
            Condition.Check(arc.Pt1 != null, "Pt1 is undefined.");
            Condition.Check(arc.Pt2 != null, "Pt2 is undefined.");
            Condition.Check(arc.Pt3 != null, "Pt3 is undefined.");

            // https://en.wikipedia.org/wiki/Circumscribed_circle
            Double a = GeometryUtils.GetDistanceBetweenPoints(arc.Pt1, arc.Pt2);
            Double b = GeometryUtils.GetDistanceBetweenPoints(arc.Pt2, arc.Pt3);
            Double c = GeometryUtils.GetDistanceBetweenPoints(arc.Pt1, arc.Pt3);

            // Circumradius from the side lengths: a 3-4-5 triangle gives 60 / sqrt(12 * 6 * 4 * 2)
            // = 60 / 24 = 2.5; collinear points make one factor zero.
            Radius = (a * b * c) / Math.Sqrt((a + b + c) * (b + c - a) *
                (c + a - b) * (a + b - c));

            // Squared point norms and the determinant term. This form stays finite for vertical
            // and horizontal chords; only collinear points make the denominator zero.
            Double sq1 = arc.Pt1.X * arc.Pt1.X + arc.Pt1.Y * arc.Pt1.Y;
            Double sq2 = arc.Pt2.X * arc.Pt2.X + arc.Pt2.Y * arc.Pt2.Y;
            Double sq3 = arc.Pt3.X * arc.Pt3.X + arc.Pt3.Y * arc.Pt3.Y;
            Double d = 2 * (arc.Pt1.X * (arc.Pt2.Y - arc.Pt3.Y) +
                arc.Pt2.X * (arc.Pt3.Y - arc.Pt1.Y) + arc.Pt3.X * (arc.Pt1.Y - arc.Pt2.Y));

            // With points (0,0), (1,1) and (2,0): d = -4 and the squared norms are 0, 2 and 4, so
            // Center = (-4 / -4, 0 / -4) = (1, 0).
            Center.X = (sq1 * (arc.Pt2.Y - arc.Pt3.Y) + sq2 * (arc.Pt3.Y - arc.Pt1.Y) +
                sq3 * (arc.Pt1.Y - arc.Pt2.Y)) / d;
            Center.Y = (sq1 * (arc.Pt3.X - arc.Pt2.X) + sq2 * (arc.Pt1.X - arc.Pt3.X) +
                sq3 * (arc.Pt2.X - arc.Pt1.X)) / d;

            Pt beginToCenter = new Pt(arc.Pt1.X, arc.Pt1.Y);
            beginToCenter.MoveBy(-Center.X, -Center.Y);
            Pt endToCenter = new Pt(arc.Pt3.X, arc.Pt3.Y);
            endToCenter.MoveBy(-Center.X, -Center.Y);
            AngleBegin = GeometryUtils.CartesianAngle(beginToCenter.X,
                beginToCenter.Y);
            AngleEnd = GeometryUtils.CartesianAngle(endToCenter.X,
                endToCenter.Y);

            Pt midArcPt = new Pt(arc.Pt2.X, arc.Pt2.Y);
            midArcPt.MoveBy(-Center.X, -Center.Y);
            Double midAngle = GeometryUtils.CartesianAngle(midArcPt.X,
                midArcPt.Y);

            // End and mid angles are shifted by 360 when above AngleBegin or more than a turn
            // below it. If mid then exceeds end, the ends are swapped so that rising from
            // AngleBegin to AngleEnd passes Pt2. Example: begin 100, end 10 and mid 50 are left as
            // they are; 50 exceeds 10, so the result is begin 10, end 100.
            Double end = AngleEnd;
            if (end < AngleBegin - 360)
            {
                end += 360;
            }
            else if (end > AngleBegin)
            {
                end -= 360;
            }
            if (midAngle < AngleBegin - 360)
            {
                midAngle += 360;
            }
            else if (midAngle > AngleBegin)
            {
                midAngle -= 360;
            }

            if (midAngle > end)
            {
                // The swap uses the stored AngleEnd, not the shifted copy.
                Double swap = AngleBegin;
                AngleBegin = AngleEnd;
                AngleEnd = swap;
            }
        }

        /// <summary>
        /// Pt1 and Pt2 act as the ends of a diameter: (0,0) and (4,0) give Center (2,0), Radius 2
        /// and a full 0 to 360 sweep.
        /// </summary>
        private void Calc(Circle circle)
        {
            Condition.Check(circle != null, "Circle is undefined.");
            Condition.Check(circle.Pt1 != null, "Pt1 is undefined.");
            Condition.Check(circle.Pt2 != null, "Pt2 is undefined.");

            Center.X = (circle.Pt1.X + circle.Pt2.X) / 2;
            Center.Y = (circle.Pt1.Y + circle.Pt2.Y) / 2;
            Radius = GeometryUtils.GetDistanceBetweenPoints(circle.Pt1.X,
                circle.Pt1.Y, Center.X, Center.Y);
            AngleBegin = 0;
            AngleEnd = 360;
        }
    }
}
