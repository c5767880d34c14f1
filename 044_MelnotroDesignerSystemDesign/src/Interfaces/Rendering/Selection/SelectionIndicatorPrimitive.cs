using System.Windows;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection
{
    // The system designer's own selection indicator of a rendered item (a polyline through its points, or an arc),
    // which no file of the tree held: written from its callers.
    public class SelectionIndicatorPrimitive
    {
        public SelectionIndicatorPrimitiveType Type { get; set; }

        public Point[] Points { get; set; }

        public SelectionIndicatorPrimitiveArc Arc { get; set; }

        /// <summary>
        /// The line style a polyline is drawn with instead of the selection's; null for the selection's.
        /// </summary>
        public LineStyle CustomLineStyle { get; set; }
    }
}
