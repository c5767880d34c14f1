/*
 * A circle geometry given by its inherited point Pt and an optional radius R; moving and rotating
 * only shift that point.
 */
using SDKImporter.Common;
using SDKImporter.Common.Geometry;
using SDKImporter.Zuken;

namespace CRLib.PCB {
	internal class Circle : Geometry {

		public double? R { get; set; }

		/// <summary>
		/// Gives bounds of Pt plus or minus R on each axis. For example, center (10,10) with R 2
		/// gives X from 8 to 12 and Y from 12 down to 8.
		/// </summary>
		public override CoordRect Rect() {
			Condition.Check( R.HasValue, "Radius is undefined." );
            return new CoordRect( this.Pt.X - R.Value, this.Pt.X + R.Value, this.Pt.Y + R.Value, this.Pt.Y - R.Value );
        }

		/// <summary>
		/// Compares radius only, so two circles at different positions with equal R count as the
		/// same shape.
		/// </summary>
		public override bool ShapeEquals( Geometry geometry ) {

			if( geometry is not Circle circle ) {
				return false;
			}

			return R == circle.R;
		}

		public override void RotateAboutPoint( Pt center, double angleInDegrees ) {
			this.Pt.RotateAboutPoint( center, angleInDegrees );
		}

		public override Geometry CreateInstance() {
			return new Circle();
		}

		/// <summary>
		/// Input that is not a Circle is ignored and nothing is copied, not even the base fields.
		/// </summary>
		public override void CopyFrom( Geometry geometry ) {

			if( geometry is not Circle circle ) {
				return;
			}
			base.CopyFrom( circle );

            this.R = circle.R;
		}

		public override void MoveBy( double x, double y ) {
			this.Pt.MoveBy( x, y );
		}
	}
}
