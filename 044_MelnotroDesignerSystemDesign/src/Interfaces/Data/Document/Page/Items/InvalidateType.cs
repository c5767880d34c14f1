namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items
{
    // What an invalidation of a drawing item reaches, which no file of the tree held: written from its callers.
    public enum InvalidateType
    {
        Target,
        TargetPage,
        TargetPageCollision,
        Children
    }
}
