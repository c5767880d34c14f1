namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board
{
    // The corners of a rectangle, which no file of the tree held: written from its callers.
    public enum Corner
    {
        TopLeft,
        TopRight,
        BottomRight,
        BottomLeft
    }
}
