namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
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
