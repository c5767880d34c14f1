namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    // The drawing of borders, which no file of the tree held: written from its callers.
    public interface IBorderDrawingService
    {
    }
}
