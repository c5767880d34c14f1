// Where a callout points: a point on the page, a point in an item's content or a snap of an item, which no file of the tree held: written from its callers.
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout
{
    public class CalloutAnchor
    {
        public CalloutAnchorType AnchorType { get; set; }

        public Point PointOnPage { get; set; }

        public Point ContentPoint { get; set; }

        public int SnapTargetItemId { get; set; }

        public string SnapId { get; set; }

        public Vector SnapPointOffset { get; set; }
    }
}
