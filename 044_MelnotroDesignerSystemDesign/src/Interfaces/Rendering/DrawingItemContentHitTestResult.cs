namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering
{
    // The system designer's own hit test of an item's content, which no file of the tree held: written from its callers.
    public class DrawingItemContentHitTestResult
    {
    }
}
