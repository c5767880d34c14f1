// An element of a note (a numbered line of text with its border), which no file of the tree held: written from its callers.

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note
{
    public class NoteElementItem
    {
        public string Id { get; set; }

        public string Text { get; set; }

        public ReferenceBorderStyle BorderStyle { get; set; }
    }
}
