using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection
{
    // The system designer's own selection indicator of a rendered item (a polyline through its points, or an arc),
    // which no file of the tree held: written from its callers.
    public class SelectionIndicatorPrimitive
    {
        public SelectionIndicatorPrimitiveType Type { get; set; }

        public Point[] Points { get; set; }

        public SelectionIndicatorPrimitiveArc Arc { get; set; }
    }
}
