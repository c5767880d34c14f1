/*
 * Models a full circle by center and integer diameter. A circle is closed, so its start and end
 * points are the same leftmost point, and mirroring only moves the center.
 */
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    [DataContract]
    public class CircleShape : GeometricShape
    {
        public override GeometricShapeType ShapeType
        {
            get { return GeometricShapeType.Circle; }
        }

        [DataMember]
        public BoardPoint Center { get; set; }

        [DataMember]
        public int Diameter { get; set; }

        public override GeometricShape Clone()
        {
            return new CircleShape
            {
                Center = Center,
                Diameter = Diameter
            };
        }

        public override void Translate(int tx, int ty)
        {
            BoardPoint center = Center;
            center.X = center.X + tx;
            center.Y = center.Y + ty;
            Center = center;
        }

        public override void Rotate(BoardPoint origin, double angle)
        {
        }

        public override void Reverse()
        {
        }

        public override BoardPoint GetStartPoint()
        {
            // The leftmost point on the circle. Diameter/2 is integer division, so a diameter of 5
            // gives an offset of 2.
            return new BoardPoint(Center.X - Diameter / 2, Center.Y, 0);
        }

        public override BoardPoint GetEndPoint()
        {
            return GetStartPoint();
        }

        public override void MirrorAgainstYAxis()
        {
            Center = Center.MirrorAgainstYAxis();
        }
    }
}
