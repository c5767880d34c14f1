using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers
{
    // Where a label sits against its parent, which no file of the tree held: written from its caller (a linked
    // property's place is the parent's anchor point plus the label's offset, its box's top left corner).
    public static class RelativePositionHelper
    {
        /// <summary>
        /// The point of the parent's bounds that the anchor names (a corner, the middle of a side or the centre);
        /// the origin when there is no parent.
        /// </summary>
        public static Point GetObservablePoint(AnchorType anchorType, DrawingDocumentItem parent)
        {
            return parent == null ? new Point() : GetAnchorPoint(parent.GetBounds(), anchorType);
        }

        /// <summary>
        /// The offset from the parent's anchor point to the item's top left corner that puts the item's own anchor
        /// point at the position's offset from the parent's anchor point.
        /// </summary>
        public static Vector GetItemOffset(LinkedItemRelativePosition position, Rect itemBounds)
        {
            var itemBox = new Rect(new Point(), itemBounds.Size);
            return position.Offset - (Vector)GetAnchorPoint(itemBox, position.Anchor);
        }

        private static Point GetAnchorPoint(Rect bounds, AnchorType anchorType)
        {
            double x;
            double y;
            switch (anchorType)
            {
                case AnchorType.TopLeft:
                case AnchorType.MiddleLeft:
                case AnchorType.BottomLeft:
                    x = bounds.Left;
                    break;
                case AnchorType.TopRight:
                case AnchorType.MiddleRight:
                case AnchorType.BottomRight:
                    x = bounds.Right;
                    break;
                default:
                    x = bounds.Left + bounds.Width / 2;
                    break;
            }

            switch (anchorType)
            {
                case AnchorType.TopLeft:
                case AnchorType.TopCenter:
                case AnchorType.TopRight:
                    y = bounds.Top;
                    break;
                case AnchorType.BottomLeft:
                case AnchorType.BottomCenter:
                case AnchorType.BottomRight:
                    y = bounds.Bottom;
                    break;
                default:
                    y = bounds.Top + bounds.Height / 2;
                    break;
            }

            return new Point(x, y);
        }
    }
}
