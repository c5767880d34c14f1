using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    /// <summary>
    /// A closed region whose outline is its segments in order, each starting at its point; the
    /// segment before the first is the last and the one after the last is the first. Drawn with its
    /// line style and filled with its fill style.
    /// </summary>
    public class RegionDocumentItem : DrawingDocumentItem
    {
        private LineStyle lineStyle;
        private FillStyle fillStyle;

        public RegionDocumentItem(int id) : base(id)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.Region;

        public List<DrawingPolySegment> Segments { get; set; } = new List<DrawingPolySegment>();

        public int NodesCount => Segments.Count;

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

        public int GetIndexBySegment(DrawingPolySegment segment) => Segments.IndexOf(segment);

        public DrawingPolySegment GetPreviousSegmentForIndex(int index) => Segments[(index - 1 + NodesCount) % NodesCount];

        public DrawingPolySegment GetNextSegmentForIndex(int index) => Segments[(index + 1) % NodesCount];

        /// <summary>
        /// Puts the segment right after the given one; after none, first.
        /// </summary>
        public void InsertAfter(DrawingPolySegment segment, DrawingPolySegment insertAfter)
        {
            Segments.Insert(insertAfter == null ? 0 : GetIndexBySegment(insertAfter) + 1, segment);
        }

        public void RemoveSegment(DrawingPolySegment segment)
        {
            Segments.Remove(segment);
        }

        /// <summary>
        /// Tells the region's listeners that its outline changed (its segments are changed in place).
        /// </summary>
        public void NotifySegmentsChanged()
        {
            OnPropertyChanged(nameof(Segments));
        }

        /// <summary>
        /// The rectangle of the segments' points (an arc's curve is not measured).
        /// </summary>
        public override Rect GetBounds()
        {
            if (Segments.Count == 0)
                return Rect.Empty;

            var bounds = new Rect(Segments[0].Point, Segments[0].Point);
            foreach (var segment in Segments.Skip(1))
                bounds.Union(segment.Point);
            return bounds;
        }

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            return new RegionDocumentItem(document.GenItemId())
            {
                Document = document,
                Segments = Segments.Select(s => (DrawingPolySegment)s.Clone()).ToList(),
                LineStyle = LineStyle?.Clone(),
                FillStyle = (FillStyle)FillStyle?.Clone(),
            };
        }
    }
}
