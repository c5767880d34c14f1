// The drawing designer's own arc item, which no file of the tree held: written from its callers in this part.
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class ArcDocumentItem : DrawingDocumentItem, IArcFigure
    {
        public ArcDocumentItem(DrawingDocument document) : base(document)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.ArcDocumentItem;

        public LineStyle LineStyle { get; set; }
        public Point CenterPoint { get; set; }
        public Point ExtremePoint1 { get; set; }
        public Point ExtremePoint2 { get; set; }
        public Point MiddlePoint { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
    }
}
