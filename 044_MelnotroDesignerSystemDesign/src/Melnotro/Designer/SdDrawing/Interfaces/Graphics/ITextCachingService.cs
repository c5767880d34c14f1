namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    // The cache of formatted texts, which no file of the tree held: written from its callers.
    public interface ITextCachingService
    {
    }
}
