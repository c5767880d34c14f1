/*
 * Keeps a straight-line page item as two points and a line style. The points raise their change
 * only when the value differs, while the style raises on every assignment. GetBounds builds the
 * rectangle spanned by the two points regardless of their order: start (4,1) and end (1,5) give
 * Rect(1,1,3,4), and a horizontal line gives height 0.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    /// <summary>
    /// A straight line from its start to its end point, drawn with its line style.
    /// </summary>
    public class LineDocumentItem : DrawingDocumentItem
    {
        private Point startPoint;
        private Point endPoint;
        private LineStyle lineStyle;

        public LineDocumentItem(int id) : base(id)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.Line;

        public Point StartPoint
        {
            get => startPoint;
            set
            {
                if (startPoint == value)
                    return;
                startPoint = value;
                OnPropertyChanged(nameof(StartPoint));
            }
        }

        public Point EndPoint
        {
            get => endPoint;
            set
            {
                if (endPoint == value)
                    return;
                endPoint = value;
                OnPropertyChanged(nameof(EndPoint));
            }
        }

        public LineStyle LineStyle
        {
            get => lineStyle;
            set
            {
                // Raised on every assignment, even of the same instance.
                lineStyle = value;
                OnPropertyChanged(nameof(LineStyle));
            }
        }

        public override Rect GetBounds() => new Rect(StartPoint, EndPoint);

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The points are structs and are copied by value. The id comes from the target
            // document, and a null style stays null after the conditional Clone.
            return new LineDocumentItem(document.GenItemId())
            {
                Document = document,
                StartPoint = StartPoint,
                EndPoint = EndPoint,
                LineStyle = LineStyle?.Clone(),
            };
        }
    }
}
