using System;
using System.Windows;
using Melnotro.Designer.SystemDesign.Implementation.Math.QuadTree;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps
{
    // A snap of a drawing item (a point, a line or a rectangle given by its points, or an arc; what it designates and
    // its id), which no file of the tree held: written from its callers. Its bounds, which place it in a snap group's
    // quad tree, are those of its points, or of its arc's circle. A clone has its own points and arc.
    public class DrawingSnapPrimitive : IHasBounds, ICloneable
    {
        public string Id { get; set; }

        public Point[] Points { get; set; }

        public DrawingSnapPrimitiveArc Arc { get; set; }

        public DrawingSnapType SnapType { get; set; }

        public DrawingSnapDesignation SnapDesignation { get; set; }

        public Rect Bounds
        {
            get
            {
                Rect bounds = Rect.Empty;
                if (SnapType == DrawingSnapType.Arc && Arc != null)
                    return new Rect(Arc.Center.X - Arc.Radius, Arc.Center.Y - Arc.Radius, 2 * Arc.Radius, 2 * Arc.Radius);
                if (Points != null)
                    foreach (Point point in Points)
                        bounds.Union(point);
                return bounds;
            }
        }

        public object Clone()
        {
            var clone = (DrawingSnapPrimitive)MemberwiseClone();
            clone.Points = (Point[])Points?.Clone();
            clone.Arc = Arc == null ? null : new DrawingSnapPrimitiveArc
            {
                Center = Arc.Center,
                Radius = Arc.Radius,
                StartPoint = Arc.StartPoint,
                MiddlePoint = Arc.MiddlePoint,
                EndPoint = Arc.EndPoint,
            };
            return clone;
        }
    }
}
