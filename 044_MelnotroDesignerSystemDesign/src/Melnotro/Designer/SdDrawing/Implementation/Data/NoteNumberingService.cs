using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;

namespace Melnotro.Designer.SdDrawing.Implementation.Data
{
    // The numbers of notes' elements across a document, which no file of the tree held: written from its callers (the
    // note renderer numbers its elements on from the elements of the notes before it; a callout shows the number of
    // the note element it refers to). Notes are taken page by page, on a page from the top down and then from the
    // left, by their start points (page Y grows upwards); elements are numbered from 1 in that order. A document is
    // watched from its first question on: a note added, removed, moved or given other elements raises the change.
    [Export(typeof(INoteNumberingService))]
    internal class NoteNumberingService : INoteNumberingService
    {
        private readonly ConditionalWeakTable<DrawingDocument, object> watched = new();

        public event EventHandler<DrawingDocumentEventArgs> DocumentNotesChanged;

        public IEnumerable<NoteDocumentItem> GetNotesInNumberedOrder(DrawingDocument document)
        {
            if (document == null)
                return Enumerable.Empty<NoteDocumentItem>();
            Watch(document);
            return document.Pages.SelectMany(page => page.Items.OfType<NoteDocumentItem>()
                    .OrderByDescending(note => note.StartPoint.Y).ThenBy(note => note.StartPoint.X).ThenBy(note => note.Id))
                .ToArray();
        }

        public NumberedNoteElement GetNoteElementItemById(DrawingDocument document, string noteElementId)
        {
            int number = 1;
            foreach (var element in GetNotesInNumberedOrder(document).SelectMany(note => note.Elements))
            {
                if (element.Id == noteElementId)
                    return new NumberedNoteElement(element, number.ToString(CultureInfo.InvariantCulture));
                number++;
            }

            return null;
        }

        private void Watch(DrawingDocument document)
        {
            if (watched.TryGetValue(document, out _))
                return;
            watched.Add(document, null);
            document.ItemAdded += (sender, e) => OnItemChanged(document, e.Item);
            document.ItemRemoved += (sender, e) => OnItemChanged(document, e.Item);
            document.ItemPropertyChanged += (sender, e) =>
            {
                if (e.PropertyName is nameof(NoteDocumentItem.StartPoint) or nameof(NoteDocumentItem.ElementCount) or nameof(NoteDocumentItem.Elements))
                    OnItemChanged(document, sender);
            };
        }

        private void OnItemChanged(DrawingDocument document, object item)
        {
            if (item is NoteDocumentItem)
                DocumentNotesChanged?.Invoke(this, new DrawingDocumentEventArgs(document));
        }
    }
}
