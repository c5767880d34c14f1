/*
 * A section of an ellipse given by a center, two axis points, start and end points and a direction
 * flag. Translating moves all five points by the same offset. Mirroring maps the points across the
 * Y axis and reversing swaps the endpoints; both flip the direction flag so the arc covers the
 * same points. The angle helpers give the endpoint directions as seen from the center, in degrees.
 */
using System;
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    [DataContract]
    public class EllipticalArcShape : GeometricShape
    {
        public override GeometricShapeType ShapeType => GeometricShapeType.EllipticalArc;
        [DataMember]
        public BoardPoint Center { get; set; }
        [DataMember]
        public BoardPoint MajorAxisPoint { get; set; }
        [DataMember]
        public BoardPoint MinorAxisPoint { get; set; }
        [DataMember]
        public BoardPoint StartPoint { get; set; }
        [DataMember]
        public BoardPoint EndPoint { get; set; }
        [DataMember]
        public bool Clockwise { get; set; }

        public override void Translate(int tx, int ty)
        {
            Center = BoardPoint.Translate(Center, tx, ty);
            MajorAxisPoint = BoardPoint.Translate(MajorAxisPoint, tx, ty);
            MinorAxisPoint = BoardPoint.Translate(MinorAxisPoint, tx, ty);
            StartPoint = BoardPoint.Translate(StartPoint, tx, ty);
            EndPoint = BoardPoint.Translate(EndPoint, tx, ty);
        }

        public override void Rotate(BoardPoint origin, double angle)
        {
            throw new Exception();
        }

        public override GeometricShape Clone()
        {
            return new EllipticalArcShape()
            {
                Center = this.Center,
                MajorAxisPoint = this.MajorAxisPoint,
                MinorAxisPoint = this.MinorAxisPoint,
                StartPoint = this.StartPoint,
                EndPoint = this.EndPoint,
                Clockwise = this.Clockwise
            };
        }

        /// <summary>
        /// Swapping the endpoints alone would trace the complementary arc. Flipping Clockwise keeps
        /// the same arc, walked backwards.
        /// </summary>
        public override void Reverse()
        {
            var endPoint = StartPoint;
            this.StartPoint = this.EndPoint;
            this.EndPoint = endPoint;
            this.Clockwise = !Clockwise;
        }

        public override BoardPoint GetStartPoint()
        {
            return this.StartPoint;
        }

        public override BoardPoint GetEndPoint()
        {
            return this.EndPoint;
        }

        /// <summary>
        /// Atan2 gives the angle of StartPoint from Center against the positive X axis, converted
        /// to degrees between -180 and 180. For example, with Center (0,0) and StartPoint (0,10),
        /// Atan2(10, 0) is pi/2, which gives 90. The axis points are not used.
        /// </summary>
        public double GetStartAngle()
        {
            var startAngle = Math.Atan2(StartPoint.Y - Center.Y, StartPoint.X - Center.X) * 180.0 / Math.PI;

            return startAngle;
        }

        public double GetEndAngle()
        {
            var endAngle = Math.Atan2(EndPoint.Y - Center.Y, EndPoint.X - Center.X) * 180.0 / Math.PI;

            return endAngle;
        }
        
        /// <summary>
        /// A reflection reverses the sense of rotation, which is why the flag is flipped.
        /// </summary>
        public override void MirrorAgainstYAxis()
        {
            this.Center = this.Center.MirrorAgainstYAxis();
            this.MajorAxisPoint = MajorAxisPoint.MirrorAgainstYAxis();
            this.MinorAxisPoint = MinorAxisPoint.MirrorAgainstYAxis();
            this.StartPoint = StartPoint.MirrorAgainstYAxis();
            this.EndPoint = EndPoint.MirrorAgainstYAxis();
            this.Clockwise = !Clockwise;
        }
    }
}
