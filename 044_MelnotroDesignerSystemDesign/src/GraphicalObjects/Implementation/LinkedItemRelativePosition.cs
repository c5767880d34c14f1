/*
 * Holds how a linked item is placed against its parent: which anchor on the item meets which
 * anchor on the parent, and its orthogonal rotation, on top of the RelativePosition base.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public class LinkedItemRelativePosition : RelativePosition
    {
        #region Properties

        public AnchorType Anchor { get; set; }

        public AnchorType ParentAnchor { get; set; }

        public OrthogonalRotation Rotation { get; set; }

        #endregion
    }
}
