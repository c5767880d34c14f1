/*
 * Keeps a circle page item as a center, a radius and two style objects. Center and Radius raise
 * their change only when the value differs, while the two styles raise on every assignment.
 * GetBounds derives the square from center and radius: center (2,3) with radius 1 gives
 * Rect(1,2,2,2), and a negative radius makes the Rect constructor throw. CloneToDocument builds a
 * copy with a new id from the target document and clones each style.
 */
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    /// <summary>
    /// A circle about its center with its radius, drawn with its line style and filled with its fill style.
    /// </summary>
    public class CircleDocumentItem : DrawingDocumentItem
    {
        private Point center;
        private double radius;
        private LineStyle lineStyle;
        private FillStyle fillStyle;

        public CircleDocumentItem(int id) : base(id)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.Circle;

        public Point Center
        {
            get => center;
            set
            {
                if (center == value)
                    return;
                center = value;
                OnPropertyChanged(nameof(Center));
            }
        }

        public double Radius
        {
            get => radius;
            set
            {
                // The double == operator is false for NaN against NaN, so assigning NaN raises
                // Radius every time, even when NaN is already stored.
                if (radius == value)
                    return;
                radius = value;
                OnPropertyChanged(nameof(Radius));
            }
        }

        public LineStyle LineStyle
        {
            get => lineStyle;
            set
            {
                // No equality check: every assignment raises LineStyle, the same instance
                // included.
                lineStyle = value;
                OnPropertyChanged(nameof(LineStyle));
            }
        }

        public FillStyle FillStyle
        {
            get => fillStyle;
            set
            {
                fillStyle = value;
                OnPropertyChanged(nameof(FillStyle));
            }
        }

        /// <summary>
        /// The square the circle fits in.
        /// </summary>
        public override Rect GetBounds() => new Rect(Center.X - Radius, Center.Y - Radius, 2 * Radius, 2 * Radius);

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // Document comes first in the initializer, so it is set before the other setters
            // raise. Each style goes through its Clone, and a null style stays null; the fill
            // style's clone is cast back to FillStyle.
            return new CircleDocumentItem(document.GenItemId())
            {
                Document = document,
                Center = Center,
                Radius = Radius,
                LineStyle = LineStyle?.Clone(),
                FillStyle = (FillStyle)FillStyle?.Clone(),
            };
        }
    }
}
