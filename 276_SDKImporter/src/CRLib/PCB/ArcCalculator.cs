/*
 * Computes an arc's center point and the angles of its begin and end points about that center, for
 * a given Arc. The constructor does all the work at once, and the results are then read through
 * the properties. The center must be found before the angles, because both angles are measured
 * from it. Angle1 and Angle2 hold the same two angles as AngleBegin and AngleEnd. For clockwise
 * arcs they are swapped, so the pair runs against the arc's drawn direction.
 */
using SDKImporter.Common;
using System;
using SDKImporter.Common.Geometry;
using SDKImporter.Zuken;

namespace CRLib.PCB {
	internal class ArcCalculator {

		/// <summary>
		/// Returns the live center object. CalcCenter writes into it through this getter, so
		/// callers that change it also change the calculator's result.
		/// </summary>
		public CoordPoint Center { get {
			return center;
		} }

		public double AngleBegin { get {
			return angleBegin;
		} }

		public double AngleEnd { get {
			return angleEnd;
		} }

		public double Angle1 { get {
			return angle1;
		} }

		public double Angle2 { get {
			return angle2;
		} }

		private CoordPoint center = new CoordPoint();

		private double angleBegin;

		private double angleEnd;

		private double angle1;

		private double angle2;
		public ArcCalculator( Arc arc ) {
			Calc( arc );
		}

		/// <summary>
		/// Order matters: CalcAngles reads Center, so CalcCenter must run first.
		/// </summary>
		private void Calc( Arc arc ) {

			CalcCenter( arc );
			CalcAngles( arc );
		}

		private void CalcCenter( Arc arc ) {

			// The radius check runs even when a physical center is supplied.
			Condition.Check( arc.R.HasValue, "Arc radius is undefined." );

			if( arc.PhysicalCenter != null ) {
				Center.X = arc.PhysicalCenter.X;
				Center.Y = arc.PhysicalCenter.Y;
				return;
			}

			// Without a physical center, arc.Center is used as a direction from Begin, normalized
			// and scaled by R. For example, Begin (10,0), direction (-3,0) and R 5 give a length
			// of 3 and a center of (5,0).
			double vectorLength = Math.Sqrt( Math.Pow( arc.Center.X, 2 ) + Math.Pow( arc.Center.Y, 2 ) );
			Center.X = arc.Begin.X + ( arc.Center.X / vectorLength ) * arc.R.Value;
			Center.Y = arc.Begin.Y + ( arc.Center.Y / vectorLength ) * arc.R.Value;
		}

		private void CalcAngles( Arc arc ) {

			Condition.Check( arc.Direction != ArcDirection.UNKNOWN, "Arc direction is unknown." );

			angleBegin = GeometryUtils.CartesianAngle( arc.Begin.X - Center.X, arc.Begin.Y - Center.Y );
			angleEnd = GeometryUtils.CartesianAngle( arc.End.X - Center.X, arc.End.Y - Center.Y );

			// Clockwise arcs swap the pair. Every other known direction keeps begin first.
			if( arc.Direction == ArcDirection.CW ) {
				angle1 = angleEnd;
				angle2 = angleBegin;
			}
			else {
				angle1 = angleBegin;
				angle2 = angleEnd;
			}
		}
	}
}
