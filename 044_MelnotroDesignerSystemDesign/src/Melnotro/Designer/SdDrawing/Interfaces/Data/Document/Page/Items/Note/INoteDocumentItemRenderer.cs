namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Note
{
    // The renderer of a note as others ask it, which no file of the tree held: written from its callers.
    public interface INoteDocumentItemRenderer
    {
    }
}
