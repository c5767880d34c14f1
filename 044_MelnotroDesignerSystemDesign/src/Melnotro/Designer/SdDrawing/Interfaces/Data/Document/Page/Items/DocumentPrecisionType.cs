namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items
{
    // Which of the document's precisions a length or angle is written with, which no file of the tree held: written from
    // its callers (the one value they name).
    public enum DocumentPrecisionType
    {
        PrimaryNominal
    }
}
