namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    // The previews of styles, which no file of the tree held: written from its callers.
    public interface IGraphicResourcesPreviewService
    {
    }
}
