// The numbering of notes' elements across a document, which no file of the tree held: written from its callers.
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;

namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Note
{
    public interface INoteNumberingService
    {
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
