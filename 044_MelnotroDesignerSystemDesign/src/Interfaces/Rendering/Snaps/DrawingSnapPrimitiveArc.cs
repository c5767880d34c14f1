using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps
{
    // The arc of a snap (its centre and radius, and the start, middle and end points it passes), which no file of the
    // tree held: written from its callers.
    public class DrawingSnapPrimitiveArc
    {
        public Point Center { get; set; }

        public double Radius { get; set; }

        public Point StartPoint { get; set; }

        public Point MiddlePoint { get; set; }

        public Point EndPoint { get; set; }
    }
}
