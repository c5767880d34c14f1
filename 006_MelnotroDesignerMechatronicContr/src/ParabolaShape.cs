/*
 * A parabolic segment defined by its apex, its focus and the two endpoints it runs between.
 * Translating and mirroring move all four points alike. Reversing swaps only the endpoints,
 * because the apex and focus fix the curve whatever the direction. The start and end getters
 * return the stored endpoints.
 */
using System;
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// http://mathworld.wolfram.com/Parabola.html
    /// </summary>
    [DataContract]
    public class ParabolaShape : GeometricShape
    {
        public override GeometricShapeType ShapeType => GeometricShapeType.Parabola;
        [DataMember]
        public BoardPoint Apex { get; set; }
        [DataMember]
        public BoardPoint Focus { get; set; }
        [DataMember]
        public BoardPoint StartPoint { get; set; }
        [DataMember]
        public BoardPoint EndPoint { get; set; }

        public override void Translate(int tx, int ty)
        {
            Apex = BoardPoint.Translate(Apex, tx, ty);
            Focus = BoardPoint.Translate(Focus, tx, ty);
            StartPoint = BoardPoint.Translate(StartPoint, tx, ty);
            EndPoint = BoardPoint.Translate(EndPoint, tx, ty);
        }

        public override void Rotate(BoardPoint origin, double angle)
        {
            throw new Exception();
        }

        /// <summary>
        /// Builds a new parabola and assigns it the same four point values.
        /// </summary>
        public override GeometricShape Clone()
        {
            return new ParabolaShape()
            {
                Apex = this.Apex,
                Focus = this.Focus,
                StartPoint = this.StartPoint,
                EndPoint = this.EndPoint
            };
        }

        /// <summary>
        /// There is no direction flag here, so swapping the endpoints is the whole reversal.
        /// </summary>
        public override void Reverse()
        {
            var endPoint = StartPoint;
            this.StartPoint = this.EndPoint;
            this.EndPoint = endPoint;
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
        /// Unlike the elliptical arc, there is no direction flag to flip; the mirrored endpoints
        /// keep their order.
        /// </summary>
        public override void MirrorAgainstYAxis()
        {
            this.Apex = Apex.MirrorAgainstYAxis();
            this.Focus = Focus.MirrorAgainstYAxis();
            this.StartPoint = StartPoint.MirrorAgainstYAxis();
            this.EndPoint = EndPoint.MirrorAgainstYAxis();
        }
    }
}
