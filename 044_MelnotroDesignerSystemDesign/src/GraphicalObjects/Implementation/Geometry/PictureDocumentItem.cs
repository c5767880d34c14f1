/*
 * Keeps a picture page item: a System.Drawing bitmap placed in the rectangle inherited from its
 * base, with a rotation, an aspect-ratio flag and a flag set while the item is being placed. Each
 * setter raises its property's name only when the value differs. GetBounds returns the stored
 * rectangle, and CloneToDocument builds a copy in the target document.
 */
using System.Drawing;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Rect = System.Windows.Rect;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    /// <summary>
    /// A picture (its bitmap) shown in its rectangle, turned by its rotation, its rectangle kept in
    /// the image's aspect ratio when asked; while it is being placed it is in creation.
    /// </summary>
    public class PictureDocumentItem : RectangularDrawingDocumentItem
    {
        private Bitmap bitmap;
        private bool maintainAspectRatio;
        private OrthogonalRotation rotation;
        private bool inCreation;

        public PictureDocumentItem(int id) : base(id)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.Picture;

        public Bitmap Bitmap
        {
            get => bitmap;
            set
            {
                // Identity is compared, not content: assigning a different Bitmap with the same
                // pixels still raises Bitmap.
                if (ReferenceEquals(bitmap, value))
                    return;
                bitmap = value;
                OnPropertyChanged(nameof(Bitmap));
            }
        }

        public bool MaintainAspectRatio
        {
            get => maintainAspectRatio;
            set
            {
                if (maintainAspectRatio == value)
                    return;
                maintainAspectRatio = value;
                OnPropertyChanged(nameof(MaintainAspectRatio));
            }
        }

        public OrthogonalRotation Rotation
        {
            get => rotation;
            set
            {
                // object.Equals is used, so the value's own Equals decides whether anything
                // changed.
                if (Equals(rotation, value))
                    return;
                rotation = value;
                OnPropertyChanged(nameof(Rotation));
            }
        }

        public bool InCreation
        {
            get => inCreation;
            set
            {
                if (inCreation == value)
                    return;
                inCreation = value;
                OnPropertyChanged(nameof(InCreation));
            }
        }

        /// <summary>
        /// The stored rectangle is returned as it is; Rotation is not applied to the bounds here.
        /// </summary>
        public override Rect GetBounds() => Rect;

        /// <summary>
        /// The copy has its own bitmap.
        /// </summary>
        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // InCreation is not copied, so the copy starts with it false. A null bitmap stays
            // null, and the new Bitmap(Bitmap) constructor draws the source image into a new
            // bitmap.
            return new PictureDocumentItem(document.GenItemId())
            {
                Document = document,
                Rect = Rect,
                Bitmap = Bitmap == null ? null : new Bitmap(Bitmap),
                MaintainAspectRatio = MaintainAspectRatio,
                Rotation = Rotation,
            };
        }
    }
}
