/*
 * Turns an Arc's three points, or a Circle's two points, into a centre, a radius and begin/end
 * angles, all computed once in the constructor. For an arc the centre is the circumcentre of the
 * three points. The angles are then ordered so that going from AngleBegin up to AngleEnd passes
 * the middle point.
 */
using SDKImporter.Common;
using System;

using SDKImporter.Zuken;


namespace CRLib.SCH
{
	class ArcCalculator
	{
		public ArcCalculator()
		{
			Center = new CoordPoint();
			AngleBegin = 0;
			AngleEnd = 0;
		}

		public ArcCalculator(Arc arc) :
			this()
		{
			Calc(arc);
		}

		public ArcCalculator(Circle circle) :
			this()
		{
			Calc(circle);
			// A circle is never rejected, and two equal points give radius 0.
			IsValidArc = true;
		}

		public CoordPoint Center { get; private set; }
		public double Radius { get; private set; }
		public double AngleBegin { get; private set; }
		public double AngleEnd { get; private set; }
		public bool IsValidArc { get; set; }

		private void Calc(Arc arc)
		{
			Condition.Check(arc != null, "Arc is undefined.");
			Condition.Check(arc.Pt1 != null, "Pt1 is undefined.");
			Condition.Check(arc.Pt2 != null, "Pt2 is undefined.");
			Condition.Check(arc.Pt3 != null, "Pt3 is undefined.");

			double l1 = SDKImporter.Common.Geometry.GeometryUtils.GetDistanceBetweenPoints(arc.Pt1, arc.Pt2);
			double l2 = SDKImporter.Common.Geometry.GeometryUtils.GetDistanceBetweenPoints(arc.Pt2, arc.Pt3);
			double l3 = SDKImporter.Common.Geometry.GeometryUtils.GetDistanceBetweenPoints(arc.Pt1, arc.Pt3);

			// s equals 16 times the squared triangle area, so it is zero when the points are
			// collinear or coincide; the arc is then marked invalid and keeps centre (0,0) and
			// radius 0.
			double s = (l1 + l2 + l3) * (l2 + l3 - l1) * (l3 + l1 - l2) * (l1 + l2 - l3);
			if (s != 0)
			{
				// Circumradius abc/(4·area), where sqrt(s) is 4·area. Example: Pt1 (0,0), Pt2
				// (1,1), Pt3 (2,0) give l1 = l2 = √2 and l3 = 2, so s = 16 and Radius = 2·2/4 = 1.
				Radius = (l1 * l2 * l3) / Math.Sqrt(s);

				double q1 = arc.Pt1.X * arc.Pt1.X + arc.Pt1.Y * arc.Pt1.Y;
				double q2 = arc.Pt2.X * arc.Pt2.X + arc.Pt2.Y * arc.Pt2.Y;
				double q3 = arc.Pt3.X * arc.Pt3.X + arc.Pt3.Y * arc.Pt3.Y;
				double det = 2 * (arc.Pt1.X * (arc.Pt2.Y - arc.Pt3.Y) + arc.Pt2.X * (arc.Pt3.Y - arc.Pt1.Y) + arc.Pt3.X * (arc.Pt1.Y - arc.Pt2.Y));

				// The centre is where the perpendicular bisectors of the two chords meet. For the
				// same points, this gives the centre (1,0).
				Center.X = (q1 * (arc.Pt2.Y - arc.Pt3.Y) + q2 * (arc.Pt3.Y - arc.Pt1.Y) + q3 * (arc.Pt1.Y - arc.Pt2.Y)) / det;
				Center.Y = (q1 * (arc.Pt3.X - arc.Pt2.X) + q2 * (arc.Pt1.X - arc.Pt3.X) + q3 * (arc.Pt2.X - arc.Pt1.X)) / det;

				Pt pt1 = new Pt(arc.Pt1.X, arc.Pt1.Y);
				pt1.MoveBy(-Center.X, -Center.Y);

				Pt pt3 = new Pt(arc.Pt3.X, arc.Pt3.Y);
				pt3.MoveBy(-Center.X, -Center.Y);

				AngleBegin = SDKImporter.Common.Geometry.GeometryUtils.CartesianAngle(pt1.X, pt1.Y);
				AngleEnd = SDKImporter.Common.Geometry.GeometryUtils.CartesianAngle(pt3.X, pt3.Y);

				Pt pt2 = new Pt(arc.Pt2.X, arc.Pt2.Y);
				pt2.MoveBy(-Center.X, -Center.Y);

				double pt2Angle = SDKImporter.Common.Geometry.GeometryUtils.CartesianAngle(pt2.X, pt2.Y);

				//Align angle pt3 to pt1				
				double angleEnd = AngleEnd;
				// Both alignments pull a value into roughly [AngleBegin - 360, AngleBegin], that
				// is, they measure it going downward from the start.
				if (angleEnd < AngleBegin - 360)
				{
					angleEnd += 360;
				}
				else if (angleEnd > AngleBegin)
				{
					angleEnd -= 360;
				}

				//Align angle pt2 to pt1
				if (pt2Angle < AngleBegin - 360)
				{
					pt2Angle += 360;
				}
				else if (pt2Angle > AngleBegin)
				{
					pt2Angle -= 360;
				}

				// If the middle point is reached before the end when going downward, the arc runs
				// the other way, so begin and end swap. Example: 180, 90, 0 stay as they are after
				// alignment, and since 90 > 0 the result is 0 to 180.
				if (pt2Angle > angleEnd)
				{
					//Wrong sorting (1,3,2) => (1,2,3)
					double tempAngle = AngleBegin;
					AngleBegin = AngleEnd;
					AngleEnd = tempAngle;
				}

				IsValidArc = true;
			}
			else
			{
				IsValidArc = false;
			}
		}

		/// <summary>
		/// Treats Pt1 and Pt2 as the ends of a diameter: (0,0) and (4,0) give centre (2,0) and
		/// radius 2.
		/// </summary>
		private void Calc(Circle circle)
		{
			Condition.Check(circle != null, "Circle is undefined.");
			Condition.Check(circle.Pt1 != null, "Pt1 is undefined.");
			Condition.Check(circle.Pt2 != null, "Pt2 is undefined.");

			Center.X = (circle.Pt1.X + circle.Pt2.X) / 2;
			Center.Y = (circle.Pt1.Y + circle.Pt2.Y) / 2;
			Radius = SDKImporter.Common.Geometry.GeometryUtils.GetDistanceBetweenPoints(circle.Pt1.X, circle.Pt1.Y, Center.X, Center.Y);
			AngleBegin = 0;
			AngleEnd = 360;
		}
	}
}
