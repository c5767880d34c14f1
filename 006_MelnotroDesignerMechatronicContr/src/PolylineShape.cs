/*
 * A path through an ordered array of points. Every operation works on that array in place, and the
 * start and end are its first and last entries.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    [DataContract]
    public class PolylineShape : GeometricShape
    {
        public override GeometricShapeType ShapeType => GeometricShapeType.Polyline;
        [DataMember]
        public BoardPoint[] Points { get; set; }
        /// <summary>
        /// Copies the array, so reversing or reassigning entries on the clone leaves this shape's
        /// array intact. Points must be non-null.
        /// </summary>
        public override GeometricShape Clone()
        {
            return new PolylineShape()
            {
                Points = (BoardPoint[])this.Points.Clone()
            };
        }


        /// <summary>
        /// Writes each shifted point back into the array.
        /// </summary>
        public override void Translate(int tx, int ty)
        {
            for (int i = 0; i < Points.Length; i++)
            {
                var point = Points[i];
                point.X += tx;
                point.Y += ty;
                Points[i] = point;
            }
        }

        public override void Rotate(BoardPoint origin, double angle)
        {
            MathUtilities.RotatePoints(Points, origin, angle);
        }

        /// <summary>
        /// Array.Reverse flips the order in place, so GetStartPoint and GetEndPoint swap results.
        /// </summary>
        public override void Reverse()
        {
            Array.Reverse(Points);
        }

        public override BoardPoint GetStartPoint()
        {
            return Points.First();
        }

        public override BoardPoint GetEndPoint()
        {
            return Points.Last();
        }

        public override void MirrorAgainstYAxis()
        {
            for (int i = 0; i < Points.Length; i++)
            {
                Points[i] = Points[i].MirrorAgainstYAxis();
            }
        }

        /// <summary>
        /// True for exactly two points, which make a single segment.
        /// </summary>
        public bool IsSimpleLine()
        {
            return Points.Count() == 2;
        }
    }
}
