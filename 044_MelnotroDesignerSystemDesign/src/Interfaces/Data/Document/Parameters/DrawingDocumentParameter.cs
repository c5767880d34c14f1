namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters
{
    // A parameter of a drawing document, which no file of the tree held: written from its callers.
    public class DrawingDocumentParameter
    {
    }
}
