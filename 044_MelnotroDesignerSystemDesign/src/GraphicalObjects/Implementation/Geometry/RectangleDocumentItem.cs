/*
 * Keeps a rectangle page item: the rectangle inherited from its base, plus a line style and a fill
 * style. Both style setters raise their change on every assignment, with no equality check.
 * GetBounds returns the stored rectangle unchanged, and CloneToDocument copies it into a new item
 * with an id from the target document.
 */
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    /// <summary>
    /// A rectangle, its border drawn with its line style and its inside filled with its fill style.
    /// </summary>
    public class RectangleDocumentItem : RectangularDrawingDocumentItem
    {
        private LineStyle lineStyle;
        private FillStyle fillStyle;

        public RectangleDocumentItem(int id) : base(id)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.Rectangle;

        public LineStyle LineStyle
        {
            get => lineStyle;
            set
            {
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

        public override Rect GetBounds() => Rect;

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // Document is set first, so it is present when the later setters raise. Each style is
            // cloned, and a null style stays null; the fill clone is cast back to FillStyle.
            return new RectangleDocumentItem(document.GenItemId())
            {
                Document = document,
                Rect = Rect,
                LineStyle = LineStyle?.Clone(),
                FillStyle = (FillStyle)FillStyle?.Clone(),
            };
        }
    }
}
