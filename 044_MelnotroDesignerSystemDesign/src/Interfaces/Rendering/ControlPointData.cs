using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering
{
    // The system designer's own control point of a rendered item, which no file of the tree held: written from its callers.
    public struct ControlPointData
    {
        public int Index { get; set; }

        public Point Location { get; set; }

        public bool Active { get; set; }

        /// <summary>
        /// A hidden control point is not shown with the item's selection.
        /// </summary>
        public bool IsHidden { get; set; }
    }
}
