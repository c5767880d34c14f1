namespace Melnotro.Designer.SdDrawing.Interfaces.Rendering.Callouts
{
    // The result of binding a callout's anchor to a snap, which no file of the tree held: written from its callers.
    public class DrawingSnapBindingResult
    {
    }
}
