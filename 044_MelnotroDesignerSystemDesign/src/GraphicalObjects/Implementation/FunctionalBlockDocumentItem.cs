/*
 * Represents a functional block on a drawing page as a host of child items. Designator, Source and
 * Title read and write straight through to a FunctionalBlock logical object, while fill, line
 * style, offset and size live in the item's own fields. Location is not stored: it is the parent's
 * bounds top-left plus Offset, so GetBounds follows the parent when it moves. InvalidateVisual
 * refreshes linked-property children, then re-announces Location, then validates. LogicalObject
 * must be assigned before the pass-through properties are used, because they dereference it
 * without a null check.
 */
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public class FunctionalBlockDocumentItem : ItemsHostDrawingDocumentItem, ILogicalDataHolder
    {
        public FunctionalBlockDocumentItem(int id) : base(id)
        {
        }


        #region Private fields

        private FillStyle fillStyle;
        private UI.Graphics.LineStyles.LineStyle lineStyle;
        /// <summary>
        /// Backs Designator, Source and Title, and is also exposed as a BaseLogicalObject through
        /// ILogicalDataHolder.
        /// </summary>
        private FunctionalBlock logicalObject;
        /// <summary>
        /// Position relative to the parent's top-left corner; Location adds it to the parent
        /// bounds.
        /// </summary>
        private Vector offset;
        private Size size;

        #endregion

        #region Properties

        /// <summary>
        /// Unlike Source and Title, the setter writes through with no equality check and no change
        /// notification.
        /// </summary>
        [ObservableProperty] public string Designator
        {
            get => LogicalObject.Designator;
            set => LogicalObject.Designator = value;
        }

        [ObservableProperty]
        public FillStyle FillStyle
        {
            get => fillStyle;
            set
            {
                // Returning early on an equal value avoids the notification, which through the
                // host base class also invalidates every child.
                if (fillStyle == value)
                {
                    return;
                }

                fillStyle = value;
                OnPropertyChanged();
            }
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.FunctionalBlock;

        [ObservableProperty]
        public Point Location
        {
            get
            {
                // With no parent, the default Rect has its top-left at (0,0), so Location equals
                // Offset. For example, parent bounds at (100,50) with Offset (10,20) give Location
                // (110,70).
                var parentBounds = Parent?.GetBounds() ?? default;

                return parentBounds.TopLeft + offset;
            }
        }

        [ObservableProperty]
        public Vector Offset
        {
            get => offset;
            set => SetAndNotify(ref offset, value);
        }

        public Size Size
        {
            get => size;
            set => SetAndNotify(ref size, value);
        }

        [ObservableProperty]
        public UI.Graphics.LineStyles.LineStyle LineStyle
        {
            get
            {
                // A read is not side-effect free: ActualizeLineStyle runs on the stored style each
                // time the getter is used, including inside CloneToDocument.
                ActualizeLineStyle(lineStyle);

                return lineStyle;
            }
            set
            {
                if (lineStyle == value)
                {
                    return;
                }

                lineStyle = value;
                OnPropertyChanged();
            }
        }

        public FunctionalBlock LogicalObject
        {
            get => logicalObject;
            set => logicalObject = value;
        }

        [ObservableProperty] public string Source
        {
            get => LogicalObject.Source;
            set
            {
                if (LogicalObject.Source == value)
                {
                    return;
                }
                LogicalObject.Source = value;
                OnPropertyChanged();
            }
        }

        [ObservableProperty] public string Title
        {
            get => LogicalObject.Title;
            set
            {
                if (LogicalObject.Title == value)
                {
                    return;
                }

                LogicalObject.Title = value;
                OnPropertyChanged();
            }
        }

        BaseLogicalObject ILogicalDataHolder.LogicalObject
        {
            get => LogicalObject;
            // The cast throws InvalidCastException if a logical object of another type is assigned
            // through the interface.
            set => LogicalObject = (FunctionalBlock) value;
        }

        #endregion

        #region Public methods

        public override void InvalidateVisual()
        {
            // Only LinkedProperty children are refreshed here, and nothing happens while
            // FreezeInvalidateChildren is set during initialization.
            InvalidateChildren(DrawingDocumentItemType.LinkedProperty);

            // Location is derived from the parent, so it has to be re-announced explicitly; the
            // host override of OnPropertyChanged then invalidates all children again unless
            // frozen.
            OnPropertyChanged(nameof(Location));

            Validate();
        }

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The clone gets a fresh id from the target document and cloned styles, but no
            // LogicalObject and no children, so its pass-through properties need a logical object
            // assigned before use.
            return new FunctionalBlockDocumentItem(document.GenItemId())
            {
                Document = document,
                Offset = Offset,
                Size = Size,
                LineStyle = LineStyle.Clone(),
                FillStyle = FillStyle.Clone()
            };
        }

        public override Rect GetBounds()
        {
            // Bounds start at the derived Location. For example, parent at (100,50), Offset
            // (10,20) and Size 80x40 give Rect(110,70,80,40).
            return new Rect(Location, Size);
        }

        #endregion
    }
}
