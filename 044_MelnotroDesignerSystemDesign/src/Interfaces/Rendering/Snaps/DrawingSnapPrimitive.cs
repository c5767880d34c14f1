using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps
{
    // The system designer's own snap of a drawing item, which no file of the tree held: written from its callers.
    public class DrawingSnapPrimitive
    {
        public string Id { get; set; }

        public Point[] Points { get; set; }

        public DrawingSnapType SnapType { get; set; }

        public DrawingSnapDesignation SnapDesignation { get; set; }
    }
}
