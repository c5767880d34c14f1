namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    // What an editor of a drawing document works with, which no file of the tree held: written from its callers.
    public class DrawingDocumentEditingData
    {
    }
}
