// What a callout's tag shows: a custom text or the number of a note's element, which no file of the tree held: written from its callers.
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout
{
    public class CalloutSource
    {
        public CalloutSourceType SourceType { get; set; }

        public string CustomText { get; set; }

        public string NoteElementId { get; set; }

        public ReferenceBorderStyle BorderStyle { get; set; }
    }
}
