namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    // The pens, brushes and fonts of the drawing, which no file of the tree held: written from its callers.
    public interface IGraphicResourcesService
    {
    }
}
