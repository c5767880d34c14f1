using System.Windows;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Highlighting
{
    // A highlight drawn over a page (a point, a line or a rectangle through its points, or an arc), which no file of
    // the tree held: written from its callers.
    public class HighlightingPrimitiveData
    {
        public HighlightingPrimitiveType PrimitiveType { get; set; }

        public Point[] Points { get; set; }

        public DrawingSnapPrimitiveArc Arc { get; set; }
    }
}
