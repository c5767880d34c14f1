namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items
{
    // The patterns of a fill style, which no file of the tree held: written from its callers.
    public enum FillPattern
    {
        Solid
    }
}
