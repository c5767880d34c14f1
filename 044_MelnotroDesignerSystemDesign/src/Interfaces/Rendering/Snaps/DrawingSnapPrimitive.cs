using System.Windows;
using Melnotro.Designer.SystemDesign.Implementation.Math.QuadTree;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps
{
    // A snap of a drawing item (a point, a line or a rectangle given by its points, what it designates and its id),
    // which no file of the tree held: written from its callers. Its bounds, which place it in a snap group's quad tree,
    // are those of its points.
    public class DrawingSnapPrimitive : IHasBounds
    {
        public string Id { get; set; }

        public Point[] Points { get; set; }

        public DrawingSnapType SnapType { get; set; }

        public DrawingSnapDesignation SnapDesignation { get; set; }

        public Rect Bounds
        {
            get
            {
                Rect bounds = Rect.Empty;
                if (Points != null)
                    foreach (Point point in Points)
                        bounds.Union(point);
                return bounds;
            }
        }
    }
}
