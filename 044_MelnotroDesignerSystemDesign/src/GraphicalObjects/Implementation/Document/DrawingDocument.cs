// The system designer's drawing document (its pages, items, options, defaults and parameters over its logical document),
// which no file of the tree held: written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Units;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document
{
    /// <summary>
    /// Keeps a drawing's pages, current page, options, defaults and parameters on top of a logical
    /// document, and relays change notifications to listeners. Changes to the Pages collection
    /// raise DocumentPageCollectionChanged. The DocumentOptions setter moves its handler to the new
    /// options object, so their changes surface as DocumentOptionsChanged. An item's property
    /// changes are forwarded as ItemPropertyChanged between its OnItemAdded and OnItemRemoved
    /// calls. Item ids come from GenItemId, which counts up from MaxItemId, and BeginUpdate and
    /// EndUpdate nest through a counter that IsUpdating reads.
    /// </summary>
    public class DrawingDocument : INotifyPropertyChanged
    {
        private DrawingDocumentOptions documentOptions;
        private DrawingDocumentPage currentPage;
        /// <summary>
        /// Nesting depth of BeginUpdate calls; EndUpdate keeps it from going below zero.
        /// </summary>
        private int updateCount;

        public DrawingDocument(int id, LogicalDocument logicalDocument)
        {
            Id = id;
            LogicalDocument = logicalDocument;
            Pages = new ObservableCollection<DrawingDocumentPage>();
            // Every kind of change to Pages (add, remove, move, replace or reset) is reported as
            // the same event with empty arguments, without the change details.
            Pages.CollectionChanged += (sender, e) => DocumentPageCollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangedEventHandler DocumentOptionsChanged;

        public event EventHandler DocumentPageCollectionChanged;

        public event EventHandler<DrawingDocumentItemEventArgs> ItemAdded;

        public event EventHandler<DrawingDocumentItemEventArgs> ItemRemoving;

        public event EventHandler<DrawingDocumentItemEventArgs> ItemRemoved;

        /// <summary>
        /// A property of an item on one of the document's pages changed; the sender is the item.
        /// </summary>
        public event PropertyChangedEventHandler ItemPropertyChanged;

        public int Id { get; }

        public LogicalDocument LogicalDocument { get; }

        /// <summary>
        /// Both contexts are null when there is no logical document.
        /// </summary>
        public IDocumentContext Context => LogicalDocument?.Context;

        public ICommandContext CommandContext => LogicalDocument?.CommandContext;

        public string FileName { get; set; }

        public DrawingDocumentKind DocumentKind { get; set; }

        public bool IsModified { get; set; }

        public MeasurementSystem MeasurementSystem { get; set; }

        public ObservableCollection<DrawingDocumentPage> Pages { get; }

        public DrawingDocumentPage CurrentPage
        {
            get => currentPage;
            set
            {
                // Assigning the page that is already current raises no notification.
                if (ReferenceEquals(currentPage, value))
                    return;
                currentPage = value;
                OnPropertyChanged(nameof(CurrentPage));
            }
        }

        public DrawingDocumentOptions DocumentOptions
        {
            get => documentOptions;
            set
            {
                // The handler is detached from the old options before being attached to the new
                // ones, so replaced options stop raising DocumentOptionsChanged; assigning null
                // leaves no options to listen to.
                if (documentOptions != null)
                    documentOptions.PropertyChanged -= OnDocumentOptionsPropertyChanged;
                documentOptions = value;
                if (documentOptions != null)
                    documentOptions.PropertyChanged += OnDocumentOptionsPropertyChanged;
                OnPropertyChanged(nameof(DocumentOptions));
            }
        }

        public DocumentDefault DocumentDefaults { get; set; } = new DocumentDefault();

        public List<DrawingDocumentParameter> Parameters { get; } = new List<DrawingDocumentParameter>();

        /// <summary>
        /// The highest item id handed out; GenItemId hands out the next one.
        /// </summary>
        public int MaxItemId { get; set; }

        public bool IsUpdating => updateCount > 0;

        /// <summary>
        /// The ECO callbacks of the document, made by its server document when first asked for.
        /// </summary>
        internal Eco.Implementation.EcoImplementer EcoImplementer { get; set; }

        /// <summary>
        /// The version of the file format the document is saved in: the newest this build writes (its loader
        /// reads up to 2).
        /// </summary>
        public int DetermineFileVersion() => 2;

        /// <summary>
        /// Pre-increment: with MaxItemId at 5 this returns 6 and leaves MaxItemId at 6, so setting
        /// MaxItemId decides where numbering continues.
        /// </summary>
        public int GenItemId() => ++MaxItemId;

        /// <summary>
        /// Becomes null when the document has no pages.
        /// </summary>
        public void ResetCurrentPage() => CurrentPage = Pages.FirstOrDefault();

        /// <summary>
        /// Pages are searched in order and the first page holding the id wins; null when no page
        /// has it.
        /// </summary>
        public DrawingDocumentItem GetItemById(int id)
        {
            foreach (DrawingDocumentPage page in Pages)
            {
                DrawingDocumentItem item = page.GetItemById(id);
                if (item != null)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Undoes the last transaction of the document's commands.
        /// </summary>
        public void Undo() => CommandContext.Undo();

        public void Redo() => CommandContext.Redo();

        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            // Extra EndUpdate calls are ignored: after one BeginUpdate and two EndUpdate calls the
            // counter is 0, not -1.
            if (updateCount > 0)
                updateCount--;
        }

        public void OnItemAdded(DrawingDocumentItem item)
        {
            // Each call adds one subscription, which the matching OnItemRemoved call removes.
            item.PropertyChanged += OnItemPropertyChanged;
            ItemAdded?.Invoke(this, new DrawingDocumentItemEventArgs(item));
        }

        public void OnItemRemoved(DrawingDocumentItem item)
        {
            // ItemRemoving fires while the item's changes are still forwarded; ItemRemoved fires
            // only after forwarding has stopped.
            ItemRemoving?.Invoke(this, new DrawingDocumentItemEventArgs(item));
            item.PropertyChanged -= OnItemPropertyChanged;
            ItemRemoved?.Invoke(this, new DrawingDocumentItemEventArgs(item));
        }

        protected virtual void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e) => ItemPropertyChanged?.Invoke(sender, e);

        private void OnDocumentOptionsPropertyChanged(object sender, PropertyChangedEventArgs e) => DocumentOptionsChanged?.Invoke(sender, e);
    }
}
