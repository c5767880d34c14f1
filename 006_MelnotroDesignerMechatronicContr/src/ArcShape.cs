/*
 * Models a circular arc for serialization as a data contract, storing the center, an integer
 * radius, start and end angles in degrees, start and end points and a direction flag. WalkAngle
 * and IsLargeArc are derived from the stored fields and are not serialized. Translate moves the
 * three points and leaves the angles unchanged. Rotate rebuilds the arc through DoubleArc from the
 * rotated endpoints. Reverse and MirrorAgainstYAxis first build a temporary arc, and all three
 * then copy it into this instance through UpdateByArc.
 */
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Arc
    /// </summary>
    [DataContract]
    public class ArcShape : GeometricShape
    {
        /// <summary>
        /// Marked obsolete so that callers build arcs through DoubleArc, yet Clone, Reverse and
        /// MirrorAgainstYAxis below still use this constructor for their copies and temporary arcs.
        /// </summary>
        [System.Obsolete("Avoid direct ArcShape creating, use DoubleArc class instead")]
        public ArcShape()
        {
        }

        public override GeometricShapeType ShapeType
        {
            get { return GeometricShapeType.Arc; }
        }

        [DataMember]
        public BoardPoint Center { get; set; }

        [DataMember]
        public int Radius { get; set; }

        [DataMember]
        public double StartAngle { get; set; }

        [DataMember]
        public double EndAngle { get; set; }

        [DataMember]
        public BoardPoint StartPoint { get; set; }

        [DataMember]
        public BoardPoint EndPoint { get; set; }

        [DataMember]
        public bool Clockwise { get; set; }

        /// <summary>
        /// Signed sweep from StartAngle to EndAngle, negative when clockwise. For example,
        /// clockwise from 30 to 300 gives 300-360-30 = -90, and counterclockwise from 300 to 30
        /// gives 30+360-300 = 90. With equal angles, clockwise gives 0 but counterclockwise gives
        /// 360.
        /// </summary>
        public double WalkAngle
        {
            get
            {
                if (Clockwise)
                {
                    if (EndAngle > StartAngle)
                    {
                        return EndAngle - 360 - StartAngle;
                    }
                    return EndAngle - StartAngle;
                }

                if (EndAngle > StartAngle)
                {
                    return EndAngle - StartAngle;
                }
                return EndAngle + 360 - StartAngle;
            }
        }

        public bool IsLargeArc
        {
            get
            {
                return ArcUtils.GetIsLargeArc(StartPoint, EndPoint, Center, Clockwise);
            }
        }

        public override GeometricShape Clone()
        {
            return new ArcShape
            {
                Center = Center,
                Radius = Radius,
                StartAngle = StartAngle,
                EndAngle = EndAngle,
                Clockwise = Clockwise,
                StartPoint = StartPoint,
                EndPoint = EndPoint
            };
        }

        public BoardPoint Evaluate(double angleInDegrees)
        {
            return ArcUtils.ComputePointByAngle(Center, Radius, angleInDegrees);
        }

        public override void Translate(int tx, int ty)
        {
            Center = BoardPoint.Translate(Center, tx, ty, 0);
            StartPoint = BoardPoint.Translate(StartPoint, tx, ty, 0);
            EndPoint = BoardPoint.Translate(EndPoint, tx, ty, 0);
        }

        /// <summary>
        /// Only the two endpoints are rotated. Center and angles come back from
        /// DoubleArc.ToArcShape, and IsLargeArc is read from the unrotated points, since rotation
        /// does not change which way round the chord the arc goes.
        /// </summary>
        public override void Rotate(BoardPoint origin, double angle)
        {
            MathUtilities.RotatePoint(StartPoint.X, StartPoint.Y, origin.X, origin.Y, angle, out var x1, out var y1);
            MathUtilities.RotatePoint(EndPoint.X, EndPoint.Y, origin.X, origin.Y, angle, out var x2, out var y2);
            var newArc = new DoubleArc(x1, y1, x2, y2, Radius, IsLargeArc, Clockwise).ToArcShape(null);
            UpdateByArc(newArc);
        }

        /// <summary>
        /// Copies all seven stored fields, so Rotate, Reverse and MirrorAgainstYAxis change this
        /// instance in place instead of returning a new shape.
        /// </summary>
        private void UpdateByArc(ArcShape newArc)
        {
            StartPoint = newArc.StartPoint;
            EndPoint = newArc.EndPoint;
            StartAngle = newArc.StartAngle;
            EndAngle = newArc.EndAngle;
            Center = newArc.Center;
            Radius = newArc.Radius;
            Clockwise = newArc.Clockwise;
        }

        /// <summary>
        /// Swaps the endpoints together with their angles and flips the direction, so the same
        /// circle points are traced backwards while center and radius stay the same.
        /// </summary>
        public override void Reverse()
        {
            var a = new ArcShape
            {
                Center = Center,
                Clockwise = !Clockwise,
                Radius = Radius,
                StartPoint = EndPoint,
                StartAngle = EndAngle,
                EndPoint = StartPoint,
                EndAngle = StartAngle
            };
            UpdateByArc(a);
        }

        public override BoardPoint GetStartPoint()
        {
            return StartPoint;
        }

        public override BoardPoint GetEndPoint()
        {
            return EndPoint;
        }

        /// <summary>
        /// Mirroring maps each angle θ to 180-θ, normalized with period 360 (30 becomes 150).
        /// Direction is inverted because a mirror reverses the sense of rotation.
        /// </summary>
        public override void MirrorAgainstYAxis()
        {
            var a = new ArcShape
            {
                Center = Center.MirrorAgainstYAxis(),
                Radius = Radius,
                Clockwise = !Clockwise,
                EndPoint = EndPoint.MirrorAgainstYAxis(),
                EndAngle = MathUtilities.NormalizeAngle(180 - EndAngle, 360),
                StartPoint = StartPoint.MirrorAgainstYAxis(),
                StartAngle = MathUtilities.NormalizeAngle(180 - StartAngle, 360),
            };
            UpdateByArc(a);
        }
    }
}
