namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Parameters
{
    // The document's parameters service, which no file of the tree held: written from its callers.
    public interface IDocumentParameterService
    {
    }
}
