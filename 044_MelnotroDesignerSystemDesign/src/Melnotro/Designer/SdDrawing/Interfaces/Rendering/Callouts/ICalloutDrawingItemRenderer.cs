namespace Melnotro.Designer.SdDrawing.Interfaces.Rendering.Callouts
{
    // The renderer of a callout as others ask it, which no file of the tree held: written from its callers.
    public interface ICalloutDrawingItemRenderer
    {
    }
}
