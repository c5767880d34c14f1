namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    // A formatted text, which no file of the tree held: written from its callers.
    public interface IFormattedText
    {
    }
}
