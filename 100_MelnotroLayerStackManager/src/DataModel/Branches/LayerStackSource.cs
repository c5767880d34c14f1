/*
 * Three layer stack sources fixed at 0 to 2, the same names and numbers as SubStackSource.
 */
namespace Melnotro.LayerStackManager.DataModel.Branches
{
    public enum LayerStackSource
    {
        Design = 0,
        Template = 1,
        Workspace = 2
    }
}
