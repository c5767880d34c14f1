// The drawing designer's own text item, which no file of the tree held: written from its callers in this part.
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class TextDocumentItem : DrawingDocumentItem
    {
        public TextDocumentItem(DrawingDocument document) : base(document)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.TextDocumentItem;

        public string Text { get; set; } = "";

        public FontStyle Font { get; set; } = new FontStyle();

        /// <summary>
        /// The box the text stands in.
        /// </summary>
        public Rect Rect { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// True when text past the box is cut off.
        /// </summary>
        public bool ClipToBounds { get; set; }
    }
}
