/*
 * Represents a page of a drawing document that owns its items, keyed by Id. It keeps each item's
 * Page and Document back-references in step with membership: adding or removing items updates the
 * dictionary first, then sets or clears those references and notifies the owning Document.
 * Initialize creates the page properties and subscribes to document changes, so the items follow
 * the page when it is moved to another document. Changes inside the page properties are re-raised
 * as this page's own events.
 */
using System;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page
{
    public class DrawingDocumentPage : DrawingObject
    {
        private PageProperties sheetProperties;
        /// <summary>
        /// A second item with an Id already present replaces the first entry, and only the new item
        /// goes through the add notification.
        /// </summary>
        private readonly Dictionary<int, DrawingDocumentItem> pageItems = new Dictionary<int, DrawingDocumentItem>();

        public DrawingDocumentPage(int id) : base(id)
        {
        }

        public event EventHandler<PagePropertiesChangeEventArgs> BeforePropertyChanged;

        public IEnumerable<DrawingDocumentItem> Items => this.pageItems.Values;

        public PageProperties SheetProperties
        {
            get => this.sheetProperties;
            // The old properties object is unhooked before the new one is hooked, so events from a
            // replaced object stop reaching this page. The value must be non-null because handlers
            // are attached to it unconditionally.
            set
            {
                if (this.sheetProperties != null)
                {
                    this.sheetProperties.PropertyChanged -= this.PageSettings_PropertyChanged;
                    this.sheetProperties.BeforePropertyChange -= this.SheetProperties_BeforePropertyChange;
                }

                this.sheetProperties = value;

                this.sheetProperties.PropertyChanged += this.PageSettings_PropertyChanged;
                this.sheetProperties.BeforePropertyChange += this.SheetProperties_BeforePropertyChange;
            }
        }

        public void Add(DrawingDocumentItem item)
        {
            this.pageItems[item.Id] = item;
            // The single item is wrapped in an array because the notification helper takes an
            // IList.
            this.OnItemsCollectionAdd(new[] { item });
        }

        public void Add(DrawingDocumentItem[] items)
        {
            foreach (var item in items)
            {
                this.pageItems[item.Id] = item;
            }

            this.OnItemsCollectionAdd(items);
        }

        /// <summary>
        /// Returns null when no item has the id, because TryGetValue leaves the out value at its
        /// default.
        /// </summary>
        public DrawingDocumentItem GetItemById(int id)
        {
            this.pageItems.TryGetValue(id, out var item);
            return item;
        }

        public void InvalidateCollision()
        {
            // Signals that collision data is stale by raising a property change that carries this
            // method's name; listeners match on that name.
            this.OnPropertyChanged(nameof(this.InvalidateCollision));
        }

        /// <summary>
        /// The page draws nothing itself and only invalidates each of its items.
        /// </summary>
        public override void InvalidateVisual()
        {
            foreach(var item in this.Items)
            {
                item.InvalidateVisual();
            }
        }

        public void Remove(DrawingDocumentItem item)
        {
            // Removing an Id that is not present does nothing to the dictionary, but the item
            // still goes through the remove notification.
            this.pageItems.Remove(item.Id);
            this.OnItemsCollectionRemove(new[] { item });
        }

        public void Remove(DrawingDocumentItem[] items)
        {
            foreach (var item in items)
            {
                this.pageItems.Remove(item.Id);
            }

            this.OnItemsCollectionRemove(items);
        }

        protected override void Initialize()
        {
            // Assigning through the setter attaches the property handlers.
            this.SheetProperties = new PageProperties();
            this.DrawingDocumentChanged += this.OnDrawingDocumentChanged;
        }

        protected void OnBeforePropertyChanged(PagePropertiesChangeEventArgs e)
        {
            this.BeforePropertyChanged?.Invoke(this, e);
        }

        protected void PageSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any change inside the page properties is reported as a change of SheetProperties as
            // a whole.
            this.OnPropertyChanged(nameof(this.SheetProperties));
        }

        private void OnDrawingDocumentChanged(object sender, EventArgs e)
        {
            if (this.Items == null)
            {
                return;
            }

            // Gives every item the page's new Document, so items and page agree after the page
            // moves.
            foreach (var item in this.Items)
            {
                item.Document = this.Document;
            }
        }

        private void OnItemsCollectionAdd(System.Collections.IList newItems)
        {
            foreach (DrawingDocumentItem item in newItems)
            {
                item.Page = this;
                item.Document = this.Document;
                // Page and Document are set before Document.OnItemAdded, so handlers see a fully
                // attached item. Document must therefore be non-null when items are added.
                this.Document.OnItemAdded(item);
            }
        }

        private void OnItemsCollectionRemove(System.Collections.IList oldItems)
        {
            foreach (DrawingDocumentItem item in oldItems)
            {
                // The document is notified while the item still references its page and document;
                // the references are cleared only afterwards.
                this.Document.OnItemRemoved(item);
                item.Page = null;
                item.Document = null;
            }
        }

        private void SheetProperties_BeforePropertyChange(object sender, PagePropertiesChangeEventArgs e)
        {
            // Relays the pre-change event so that page subscribers see a change before it is
            // applied.
            this.OnBeforePropertyChanged(e);
        }
    }
}
