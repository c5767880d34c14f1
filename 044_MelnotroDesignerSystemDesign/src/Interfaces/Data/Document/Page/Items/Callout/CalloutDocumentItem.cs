// A callout on a drawing page (a leader from its target anchor to a tag showing its sources, with its elbow, line, arrow and font), which no file of the tree held: written from its callers.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout
{
    /// <summary>
    /// Every property setter below follows one pattern: it compares the new value with the stored
    /// one through object.Equals and returns early on a match. PropertyChanged is therefore raised
    /// only on a real change. CloneToDocument builds a fresh item through these same setters.
    /// </summary>
    public class CalloutDocumentItem : DrawingDocumentItem
    {
        /// <summary>
        /// Null means the callout has no anchor, and CloneToDocument keeps null as null rather than
        /// building an empty anchor.
        /// </summary>
        private CalloutAnchor targetAnchor;
        /// <summary>
        /// Vector is a struct, so the setter's Equals compares X and Y by value. Assigning a new
        /// Vector(10, 5) over a stored (10, 5) raises nothing.
        /// </summary>
        private Vector leader;
        private CalloutElbowStyle elbowStyle;
        private CalloutElbowPosition elbowPosition;
        /// <summary>
        /// Equals on boxed doubles uses Double.Equals, which treats NaN as equal to NaN, so setting
        /// NaN twice raises only one change. It also counts 0.0 and -0.0 as the same value.
        /// </summary>
        private double elbowLength;
        private LineStyle lineStyle;
        private FontStyle fontStyle;
        private Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.ArrowStyle arrowStyle;

        public CalloutDocumentItem(int id) : base(id)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.Callout;

        public CalloutAnchor TargetAnchor
        {
            get => targetAnchor;
            set
            {
                // Without this guard, every assignment, even of the same anchor, would notify the
                // listeners and make them redo their work.
                if (Equals(targetAnchor, value))
                    return;
                targetAnchor = value;
                OnPropertyChanged(nameof(TargetAnchor));
            }
        }

        public Vector Leader
        {
            get => leader;
            set
            {
                if (Equals(leader, value))
                    return;
                leader = value;
                OnPropertyChanged(nameof(Leader));
            }
        }

        public CalloutElbowStyle ElbowStyle
        {
            get => elbowStyle;
            set
            {
                if (Equals(elbowStyle, value))
                    return;
                elbowStyle = value;
                OnPropertyChanged(nameof(ElbowStyle));
            }
        }

        public CalloutElbowPosition ElbowPosition
        {
            get => elbowPosition;
            set
            {
                if (Equals(elbowPosition, value))
                    return;
                elbowPosition = value;
                OnPropertyChanged(nameof(ElbowPosition));
            }
        }

        public double ElbowLength
        {
            get => elbowLength;
            set
            {
                if (Equals(elbowLength, value))
                    return;
                elbowLength = value;
                OnPropertyChanged(nameof(ElbowLength));
            }
        }

        public LineStyle LineStyle
        {
            get => lineStyle;
            set
            {
                if (Equals(lineStyle, value))
                    return;
                lineStyle = value;
                OnPropertyChanged(nameof(LineStyle));
            }
        }

        public FontStyle FontStyle
        {
            get => fontStyle;
            set
            {
                if (Equals(fontStyle, value))
                    return;
                fontStyle = value;
                OnPropertyChanged(nameof(FontStyle));
            }
        }

        public Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.ArrowStyle ArrowStyle
        {
            get => arrowStyle;
            set
            {
                if (Equals(arrowStyle, value))
                    return;
                arrowStyle = value;
                OnPropertyChanged(nameof(ArrowStyle));
            }
        }

        /// <summary>
        /// What the callout's tag shows; the first source gives its text and border.
        /// </summary>
        public List<CalloutSource> Sources { get; set; } = new List<CalloutSource>();


        /// <summary>
        /// A copy with a new id of the document, its styles and parts copied too.
        /// </summary>
        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The new id comes from the target document, so the copy can sit there beside the
            // original without sharing its id. The initializer runs the setters, each raising
            // PropertyChanged on an item that has no listeners yet. The anchor and each source are
            // rebuilt field by field, so editing the copy's anchor or sources leaves the
            // original's alone. SnapTargetItemId and NoteElementId are copied unchanged, so the
            // copy still names the same items by id. A null anchor, source list or style stays
            // null in the copy.
            return new CalloutDocumentItem(document.GenItemId())
            {
                Leader = Leader,
                ElbowStyle = ElbowStyle,
                ElbowPosition = ElbowPosition,
                ElbowLength = ElbowLength,
                TargetAnchor = TargetAnchor == null ? null : new CalloutAnchor { AnchorType = TargetAnchor.AnchorType, PointOnPage = TargetAnchor.PointOnPage, ContentPoint = TargetAnchor.ContentPoint, SnapTargetItemId = TargetAnchor.SnapTargetItemId, SnapId = TargetAnchor.SnapId, SnapPointOffset = TargetAnchor.SnapPointOffset },
                Sources = Sources?.Select(source => new CalloutSource { SourceType = source.SourceType, CustomText = source.CustomText, NoteElementId = source.NoteElementId, BorderStyle = source.BorderStyle }).ToList(),
                LineStyle = LineStyle?.Clone(),
                FontStyle = FontStyle?.Clone(),
                ArrowStyle = ArrowStyle?.Clone(),
            };
        }
    }
}
