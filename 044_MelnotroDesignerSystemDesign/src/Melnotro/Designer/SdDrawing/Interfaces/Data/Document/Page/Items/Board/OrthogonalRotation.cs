namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board
{
    // The quarter turns of a board item, which no file of the tree held: written from its callers.
    public enum OrthogonalRotation
    {
        Ccw0,
        Ccw90,
        Ccw180,
        Ccw270,
        Zero = Ccw0
    }
}
