/*
 * A composite shape that groups child shapes and passes each geometric operation to every child in
 * order. It also reports whether any direct child is a spline or an arc, and whether the whole
 * thing is a single two-point line. Start and end points come from the first and last child, so
 * child order defines the path. Clone deep-copies the children through their own Clone, and a null
 * Shapes stays null.
 */
using System.Linq;
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    [DataContract]
    public class ComplexShape : GeometricShape
    {
        public override GeometricShapeType ShapeType => GeometricShapeType.Complex;
        [DataMember]
        public GeometricShape[] Shapes { get; set; }
        [DataMember]
        public bool IsHole { get; set; }

        /// <summary>
        /// Works on any shape. A complex shape is judged by its direct children and any other shape
        /// by its own type; null gives false.
        /// </summary>
        public static bool HasSpline(GeometricShape shape)
        {
            if (shape == null) return false;

            if (shape.ShapeType == GeometricShapeType.Complex)
                return ((ComplexShape)shape).HasSpline();
            
            return shape.ShapeType == GeometricShapeType.BSpline; 
        }
        public static bool HasArc(GeometricShape shape)
        {
            if (shape == null) return false;

            if (shape.ShapeType == GeometricShapeType.Complex)
                return ((ComplexShape)shape).HasArc();
            
            return shape.ShapeType == GeometricShapeType.Arc; 
        }
        /// <summary>
        /// Only direct children are examined, so a nested ComplexShape that holds a spline yields
        /// false here.
        /// </summary>
        public bool HasSpline()
        {
            if (HasShapes())
            {
                return Shapes.Any(x => x.ShapeType == GeometricShapeType.BSpline);
            }

            return false;
        }

        public bool HasArc()
        {
            if (HasShapes())
            {
                return Shapes.Any(x => x.ShapeType == GeometricShapeType.Arc);
            }

            return false;
        }

        public override GeometricShape Clone()
        {
            var complexShape = new ComplexShape();
            complexShape.Shapes = Shapes?.Select(x => x.Clone()).ToArray();
            complexShape.IsHole = IsHole;
            return complexShape;
        }

        /// <summary>
        /// Requires Shapes to be set, as do Rotate, Reverse, the endpoint getters and
        /// MirrorAgainstYAxis. Every child moves by the same offset.
        /// </summary>
        public override void Translate(int tx, int ty)
        {
            foreach (var shape in Shapes)
            {
                shape.Translate(tx, ty);
            }
        }

        public override void Rotate(BoardPoint origin, double angle)
        {
            foreach (var shape in Shapes)
            {
                shape.Rotate(origin, angle);
            }
        }

        /// <summary>
        /// Reverses each child but keeps the children in their order, so GetStartPoint still reads
        /// the first child.
        /// </summary>
        public override void Reverse()
        {
            foreach (var shape in Shapes)
            {
                shape.Reverse();
            }
        }

        /// <summary>
        /// Throws if Shapes is empty.
        /// </summary>
        public override BoardPoint GetStartPoint()
        {
            return Shapes.First().GetStartPoint();
        }

        public override BoardPoint GetEndPoint()
        {
            return Shapes.Last().GetEndPoint();
        }

        public override void MirrorAgainstYAxis()
        {
            foreach (var shape in Shapes)
            {
                shape.MirrorAgainstYAxis();
            }
        }

        /// <summary>
        /// True only when there is exactly one child, it is a PolylineShape, and that polyline has
        /// exactly two points.
        /// </summary>
        public bool IsSimpleLine()
        {
            if (HasShapes() && Shapes.Count() == 1 && Shapes.First() is PolylineShape)
            {
                return ((PolylineShape)Shapes.First()).IsSimpleLine();
            }

            return false;
        }

        public bool HasShapes()
        {
            return Shapes != null && Shapes.Any();
        }
    }
}
