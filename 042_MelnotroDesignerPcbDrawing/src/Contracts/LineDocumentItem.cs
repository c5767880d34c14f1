// The drawing designer's own line item, which no file of the tree held: written from its callers in this part.
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class LineDocumentItem : DrawingDocumentItem
    {
        public LineDocumentItem(DrawingDocument document) : base(document)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.LineDocumentItem;

        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }

        public LineStyle LineStyle { get; set; }
    }
}
