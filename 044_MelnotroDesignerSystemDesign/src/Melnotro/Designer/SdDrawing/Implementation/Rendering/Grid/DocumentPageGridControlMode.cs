namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Grid
{
    // The two grids of a page, which no file of the tree held: written from its callers.
    public enum DocumentPageGridControlMode
    {
        Macro,
        Micro
    }
}
