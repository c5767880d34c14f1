namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Note
{
    // The numbering of notes' elements, which no file of the tree held: written from its callers.
    public interface INoteNumberingService
    {
    }
}
