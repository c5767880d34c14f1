namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Dimensions
{
    // Where a dimension is anchored, which no file of the tree held: written from its one caller (the serialization
    // mapping pairs it with its stored record, DimensionAnchorData). No file reads or sets a member of it, so it
    // declares none.
    public class DimensionAnchor
    {
    }
}
