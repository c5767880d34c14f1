// The numbering of notes' elements across a document, which no file of the tree held: written from its callers.
using System;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;

namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Note
{
    public interface INoteNumberingService
    {
        /// <summary>
        /// Raised when the notes of a document, and so the numbers of their elements, changed.
        /// </summary>
        event EventHandler<DrawingDocumentEventArgs> DocumentNotesChanged;

        /// <summary>
        /// The document's notes in the order their elements are numbered.
        /// </summary>
        IEnumerable<NoteDocumentItem> GetNotesInNumberedOrder(DrawingDocument document);

        /// <summary>
        /// The element of the document's notes with the id and its number; null when there is none.
        /// </summary>
        NumberedNoteElement GetNoteElementItemById(DrawingDocument document, string noteElementId);
    }
}
