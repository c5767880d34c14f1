// A note's element with the number the document's numbering gives it, which no file of the tree held: written from its callers.

using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;

namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Note
{
    public class NumberedNoteElement
    {
        public NumberedNoteElement(NoteElementItem element, string number)
        {
            Element = element;
            Number = number;
        }

        public NoteElementItem Element { get; }

        public string Number { get; }
    }
}
