// The drawing designer's own circle item, which no file of the tree held: written from its callers in this part.
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class CircleDocumentItem : DrawingDocumentItem
    {
        public CircleDocumentItem(DrawingDocument document) : base(document)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.CircleDocumentItem;

        public Point Center { get; set; }

        public double Radius { get; set; }

        public LineStyle LineStyle { get; set; }
    }
}
