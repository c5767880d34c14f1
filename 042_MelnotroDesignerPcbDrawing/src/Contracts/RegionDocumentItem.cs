// The drawing designer's own region item, which no file of the tree held: written from its callers in this part (an outline
// of line and arc segments, joined in order).
using System.Collections.Generic;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class RegionDocumentItem : DrawingDocumentItem
    {
        private readonly List<DrawingPolySegment> segments = new List<DrawingPolySegment>();

        public RegionDocumentItem(DrawingDocument document) : base(document)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.RegionDocumentItem;

        public LineStyle LineStyle { get; set; }

        public FillStyle FillStyle { get; set; }

        public IReadOnlyList<DrawingPolySegment> Segments => segments;

        public void AddSegment(DrawingPolySegment segment) => segments.Add(segment);
    }
}
