namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Highlighting
{
    // The system designer's own highlight of an item, which no file of the tree held: written from its callers.
    public class HighlightingPrimitiveData
    {
    }
}
