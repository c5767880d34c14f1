using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Math
{
    // A ray on the page (from its origin along its direction), which no file of the tree held: written from its
    // callers.
    public struct Ray
    {
        public Ray(Point origin, Vector direction)
        {
            Origin = origin;
            Direction = direction;
        }

        public Point Origin { get; set; }

        public Vector Direction { get; set; }
    }
}
