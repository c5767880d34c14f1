/*
 * Describes an arc only by center, endpoints and direction, for serialization as a data contract.
 * Radius is not stored but derived from the center and start point. Clone copies all four stored
 * members.
 */
using System;
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    [DataContract]
    public class SimpleArcShape : GeometricShape
    {
        public override GeometricShapeType ShapeType
        {
            get { return GeometricShapeType.ArcSimple; }
        }

        public override GeometricShape Clone()
        {
            return new SimpleArcShape
            {
                Center = Center,
                StartPoint = StartPoint,
                EndPoint = EndPoint,
                Clockwise = Clockwise
            };
        }

        public override void Translate(int tx, int ty)
        {
        }

        public override void Rotate(BoardPoint origin, double angle)
        {
        }

        public override void Reverse()
        {
        }

        public override BoardPoint GetStartPoint()
        {
            return StartPoint;
        }

        public override BoardPoint GetEndPoint()
        {
            return EndPoint;
        }

        [DataMember]
        public BoardPoint Center { get; set; }

        [DataMember]
        public BoardPoint StartPoint { get; set; }

        [DataMember]
        public BoardPoint EndPoint { get; set; }

        [DataMember]
        public bool Clockwise { get; set; }

        public int Radius
        {
            // Distance from center to start point, rounded by Convert.ToInt32 to the nearest
            // integer, with halves going to the even neighbour. Center (0,0) and start (3,4) give
            // 5. EndPoint is not used.
            get { return Convert.ToInt32(Math.Sqrt(Math.Pow(Center.X - StartPoint.X, 2) + Math.Pow(Center.Y - StartPoint.Y, 2))); }
        }

        public override void MirrorAgainstYAxis()
        {
        }
    }
}
