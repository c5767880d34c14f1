namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Note
{
    // An element of a note, which no file of the tree held: written from its callers.
    public class NoteElementItem
    {
    }
}
