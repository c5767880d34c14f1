/*
 * Defines the base for document items that wrap a logical block object of type T. It exposes the
 * block's Designator and module entries as observable properties and keeps a rectangle that serves
 * as the item's bounds. The constructor registers the item's property sources, which link
 * Designator to the path of LogicalObject.Designator. Cloning is split in two: the subclass builds
 * the copy, and this class then attaches it to the target document and copies Rect. For comments,
 * the area is the rect grown by the largest module-entry size, so entries drawn around the block
 * fall inside it.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Infrastructure.Helpers;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public abstract class BlockObjectDocumentItem<T> : ItemsHostDrawingDocumentItem, ILogicalDataHolder, ICommentableDocumentItem, IEntryOwner
        where T : BlockObject
    {
        private Rect rect;
        private T logicalObject;

        protected BlockObjectDocumentItem(int id) : base(id)
        {
            // RegisterPropertySources is virtual and called from here, so a subclass override runs
            // before that subclass's own constructor body and must not depend on fields the body
            // sets.
            RegisterPropertySources();
        }


        /// <summary>
        /// The getter gives null and the setter returns early while LogicalObject is null.
        /// </summary>
        [ObservableProperty]
        public string Designator
        {
            get => LogicalObject?.Designator;
            set
            {
                // An unchanged value raises no PropertyChanged, so listeners are not woken for
                // no-op writes.
                if (LogicalObject == null || LogicalObject.Designator == value)
                    return;

                LogicalObject.Designator = value;
                OnPropertyChanged(nameof(Designator));
            }
        }

        public T LogicalObject
        {
            get => logicalObject;
            set => SetLogicalObject(value);
        }

        /// <summary>
        /// Because of the class constraint, the comparison is reference equality. The base only
        /// stores the value and raises no notification; overrides can react to the new object.
        /// </summary>
        protected virtual void SetLogicalObject(T value)
        {
            if (logicalObject == value)
                return;

            logicalObject = value;
        }

        [ObservableProperty]
        public IEnumerable<ModuleEntry> ModuleEntries => LogicalObject.Entries;

        [ObservableProperty]
        public virtual Rect Rect
        {
            get => rect;
            set => this.SetAndNotify(ref rect, value);
        }


        BaseLogicalObject ILogicalDataHolder.LogicalObject
        {
            get => LogicalObject;
            // The cast throws InvalidCastException when a logical object of another type is
            // assigned through the interface.
            set => LogicalObject = (T)value;
        }


        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The subclass only has to build the copy. Document and Rect are set here for every
            // subclass.
            var clone = InternalCloneToDocument(document);
            clone.Document = document;
            clone.Rect = Rect;

            return clone;
        }

        public override Rect GetBounds()
        {
            return Rect;
        }

        public override void InvalidateVisual()
        {
            // Raises PropertyChanged named after this method, which acts as a redraw signal for
            // listeners rather than a real property.
            OnPropertyChanged(nameof(InvalidateVisual));
        }

        public abstract BlockObjectDocumentItem<T> InternalCloneToDocument(DrawingDocument document);

        protected override void RegisterPropertySources()
        {
            // Maps the Designator property to the full expression path of
            // LogicalObject.Designator, placed in the Designator group.
            PropertySources.Add(nameof(Designator), new PropertySettings(ExpressionHelper.GetFullPropertyName(() => LogicalObject.Designator), true) { GroupType = LinkedPropertyGroupType.Designator });
        }

        #region ICommentableDocumentItem Members

        /// <summary>
        /// Yields null when LogicalObject is null, so the item then has no persistent id.
        /// </summary>
        int? ICommentableDocumentItem.PersistentId => (LogicalObject as BaseLogicalObject)?.Id;

        Rect ICommentableDocumentItem.GetArea()
        {
            var area = Rect;
            // Takes the largest of the four entry dimensions. With entry sizes of 10x4 and 4x10,
            // it inflates a 100x50 rect by 10 on each side, giving 120x70.
            var inflateDiameter = Math.Max(Math.Max(RenderingDefaults.ModuleEntry.HorizontalSize.Width, RenderingDefaults.ModuleEntry.HorizontalSize.Height),
                Math.Max(RenderingDefaults.ModuleEntry.VerticalSize.Width, RenderingDefaults.ModuleEntry.VerticalSize.Height));
            area.Inflate(inflateDiameter, inflateDiameter);

            return area;
        }

        Point? ICommentableDocumentItem.GetCommentMarkDefaultPosition()
        {
            var area = ((ICommentableDocumentItem)this).GetArea();
            // The default comment mark sits at the bottom-right corner of the inflated area. There
            // is no position when that area is empty.
            return area.IsEmpty ? null : area.BottomRight;
        }

        #endregion ICommentableDocumentItem Members
    }
}
