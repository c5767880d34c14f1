using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Shape conversions the shape comparison rests on.
    /// </summary>
    public static class ShapeUtils
    {
        /// <summary>
        /// A circle, or an arc that closes on itself (its start and end points the same), as a
        /// circle; other shapes are no circle.
        /// </summary>
        public static bool TryConvertToCircle(GeometricShape shape, out CircleShape circle)
        {
            circle = null;
            switch (shape)
            {
                case CircleShape c:
                    circle = c;
                    return true;
                case ArcShape arc when arc.Radius > 0 && arc.StartPoint.X == arc.EndPoint.X && arc.StartPoint.Y == arc.EndPoint.Y:
                    circle = new CircleShape { Center = arc.Center, Diameter = arc.Radius * 2 };
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The shapes of an outline in their order, with each run of consecutive polylines joined
        /// into one polyline (a point shared by two of them kept once).
        /// </summary>
        public static List<GeometricShape> JoinShapes(IEnumerable<GeometricShape> shapes)
        {
            var result = new List<GeometricShape>();
            foreach (var shape in shapes)
            {
                if (shape is PolylineShape polyline && result.Count > 0 && result[result.Count - 1] is PolylineShape last
                    && last.Points.Length > 0 && polyline.Points.Length > 0 && last.Points[last.Points.Length - 1] == polyline.Points[0])
                {
                    result[result.Count - 1] = new PolylineShape { Points = last.Points.Concat(polyline.Points.Skip(1)).ToArray() };
                }
                else
                {
                    result.Add(shape);
                }
            }

            return result;
        }

        /// <summary>
        /// A complex shape made of the given shapes.
        /// </summary>
        public static ComplexShape MakeComplexShape(IEnumerable<GeometricShape> shapes)
        {
            return new ComplexShape { Shapes = shapes.ToArray() };
        }
    }
}
