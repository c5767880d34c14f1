/*
 * Comment marker holding thread id, kind, text, text position and resolved state. It attaches to a
 * commentable drawing item by becoming that item's child. SetAttachedTo links it only to items
 * with a persistent id. InvalidateVisual then keeps Area in step with the parent's area and resets
 * TextPosition when that area changes. Freehand points are collected lazily into a
 * CommentFreehandDrawing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Rt_Comments.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments
{
    public class CommentMarkDocumentItem : DrawingDocumentItem
    {
        private string text;
        private bool active;
        private bool resolved;
        private Point textPosition;
        private Rect? area;
        private bool isBeingFreehandDrawing;
        private bool isBeingCreated;

        public CommentMarkDocumentItem(int id) : base(id)
        {
            Selectable = false;
        }

        public string CommentsThreadId { get; set; }

        public TCommentThreadKind CommentKind { get; set; }

        /// <summary>
        /// Invariant-culture string of the attached item's PersistentId, or null while detached;
        /// set only through SetAttachedTo.
        /// </summary>
        public string CommentedObjectId { get; private set; }

        public Point TextPosition
        {
            get { return textPosition; }
            set { this.SetAndNotify(ref textPosition, value); }
        }

        public Rect? Area
        {
            get { return area; }
            set { this.SetAndNotify(ref area, value); }
        }

        public string Text
        {
            get { return text; }
            set { this.SetAndNotify(ref text, value); }
        }

        public bool Resolved
        {
            get { return resolved; }
            set { this.SetAndNotify(ref resolved, value); }
        }

        public bool Active
        {
            get { return active; }
            set { this.SetAndNotify(ref active, value); }
        }

        public bool IsBeingCreated
        {
            get { return isBeingCreated; }
            set { this.SetAndNotify(ref isBeingCreated, value); }
        }

        public bool IsBeingFreehandDrawing
        {
            get { return isBeingFreehandDrawing; }
            set { this.SetAndNotify(ref isBeingFreehandDrawing, value); }
        }

        public CommentFreehandDrawing FreehandDrawing { get; private set; }

        public DrawingDocumentItem CommentedItem
        {
            get { return Parent; }
            // Leaves the old parent's child list and joins the new one, each only when that parent
            // is an ItemsHostDrawingDocumentItem; null just detaches.
            private set
            {
                (Parent as ItemsHostDrawingDocumentItem)?.RemoveChild(this);
                Parent = value;
                (Parent as ItemsHostDrawingDocumentItem)?.AddChild(this);
            }
        }

        public override bool IsPersistent => false;

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.CommentMark;

        /// <summary>
        /// Copies the comment data but not Active, IsBeingCreated, IsBeingFreehandDrawing or the
        /// freehand drawing, then attaches the clone to the same item this mark is attached to.
        /// </summary>
        public override DrawingDocumentItem CloneToDocument(Document.DrawingDocument document)
        {
            var cloned = new CommentMarkDocumentItem(document.GenItemId())
            {
                Document = document,
                CommentsThreadId = CommentsThreadId,
                CommentKind = CommentKind,
                TextPosition = TextPosition,
                Area = Area,
                Text = Text,
                Resolved = Resolved
            };

            cloned.SetAttachedTo(CommentedItem);

            return cloned;
        }

        /// <summary>
        /// A zero-size rectangle at TextPosition, so bounds reflect only the text anchor and not
        /// Area.
        /// </summary>
        public override Rect GetBounds()
        {
            return new Rect(TextPosition, new Size(0, 0));
        }

        /// <summary>
        /// Detaches and returns false when drawingItem is null, is not ICommentableDocumentItem, or
        /// has no PersistentId. With updateLocation, Area and TextPosition are pulled from the item
        /// at once rather than on the next InvalidateVisual.
        /// </summary>
        public bool SetAttachedTo(DrawingDocumentItem drawingItem, bool updateLocation = false)
        {
            var persistentId = (drawingItem as ICommentableDocumentItem)?.PersistentId;
            if (!persistentId.HasValue)
            {
                CommentedItem = null;
                CommentedObjectId = null;
                return false;
            }

            CommentedItem = drawingItem;
            CommentedObjectId = persistentId.Value.ToString(CultureInfo.InvariantCulture);

            if (updateLocation)
            {
                UpdateCoordinatesAsAttached();
            }

            return true;
        }

        /// <summary>
        /// The notification is raised on every point because the same CommentFreehandDrawing
        /// instance is changed in place.
        /// </summary>
        public void AppendFreehandPoint(Point point)
        {
            if (FreehandDrawing == null)
            {
                FreehandDrawing = new CommentFreehandDrawing();
            }

            FreehandDrawing.AddPoint(point);
            OnPropertyChanged(nameof(FreehandDrawing));
        }

        /// <summary>
        /// Returns the finished stroke's points, or null if nothing was drawn or no stroke is
        /// active; the next appended point starts a new stroke.
        /// </summary>
        public List<Point> StopFreehandDrawingLine()
        {
            if (FreehandDrawing == null)
                return null;
            var result = FreehandDrawing.StopDrawingLine();
            OnPropertyChanged(nameof(FreehandDrawing));
            return result;
        }

        /// <summary>
        /// Area and TextPosition are refreshed from the parent before the base invalidation, so the
        /// redraw uses current values.
        /// </summary>
        public override void InvalidateVisual()
        {
            if (Parent != null)
            {
                UpdateCoordinatesAsAttached();
            }

            base.InvalidateVisual();
        }

        /// <summary>
        /// Throws InvalidOperationException without a parent. A parent that is not
        /// ICommentableDocumentItem leaves Area and TextPosition untouched.
        /// </summary>
        private void UpdateCoordinatesAsAttached()
        {
            if (Parent == null)
            {
                throw new InvalidOperationException("Comment isn't attached to any drawing item.");
            }

            var commentableItem = Parent as ICommentableDocumentItem;
            if (commentableItem != null)
            {
                // An empty parent area is stored as null.
                var parentArea = !commentableItem.GetArea().IsEmpty ? commentableItem.GetArea() : (Rect?) null;
                // TextPosition is reset only when the area changed, so repeated invalidations keep
                // it; even then it stays if the parent offers no default position.
                if (!SameRect(Area, parentArea))
                {
                    Area = parentArea;
                    var defaultPosition = commentableItem.GetCommentMarkDefaultPosition();
                    if (defaultPosition.HasValue)
                    {
                        TextPosition = defaultPosition.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Two nulls are equal and null never equals a value; otherwise top-left corners are
        /// compared with HasDistance, and width and height must agree within 1e-4.
        /// </summary>
        private bool SameRect(Rect? rect1, Rect? rect2)
        {
            if (rect1.HasValue != rect2.HasValue) return false;
            if (!rect1.HasValue) return true;
            if (!rect1.Value.TopLeft.HasDistance(rect2.Value.TopLeft) &&
                Math.Abs(rect1.Value.Size.Width - rect2.Value.Size.Width) < 1e-4 &&
                Math.Abs(rect1.Value.Size.Height - rect2.Value.Size.Height) < 1e-4)
            {
                return true;
            }
            return false;
        }
    }
}
